/*
 * Builds a level's ground as a chain of TerrainEditor2D pieces. Start fills GameInfo when
 * progression is not initialized, picks episode visuals and prefabs, and appends a checkpoint or
 * finish-line block plus an empty block to the inspector list. It then builds the start piece and
 * spawns the player and any boss on it. Update adds one piece whenever a tracked car nears the end
 * of the built ground, and each piece continues from the previous piece's last vertex. The static
 * Length is summed from block widths and cleared in OnDisable.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Parse;
using UnityEngine;

public class RalvarexGenerator : MonoBehaviour
{
	/// <summary>
	/// Base value handed to the TerrainEditor2D builders in place of a previous piece's last vertex
	/// point when no piece exists yet.
	/// </summary>
	public const float OFFSET = 600f;

	private static RalvarexGenerator _instance = null;

	public Enums.Episode CurrentEpisode;
	private Transform target;
	private Transform bossTarget;
	public Enums.Vehicle Car;
	public bool BossBattle;

	public TerrainBlock[] BlockTypes;

	/// <summary>
	/// Static, so it accumulates across instances until OnDisable clears it.
	/// </summary>
	public static int Length;

	[SerializeField, Range(Constants.VEHICLE_MIN_UPGRADE, Constants.VEHICLE_TOP_UPGRADE)]
	public int SpeedUpgrades = Constants.VEHICLE_TOP_UPGRADE;
	[SerializeField, Range(Constants.VEHICLE_MIN_UPGRADE, Constants.VEHICLE_TOP_UPGRADE)]
	public int SpinUpgrades = Constants.VEHICLE_TOP_UPGRADE;
	[SerializeField, Range(Constants.VEHICLE_MIN_UPGRADE, Constants.VEHICLE_TOP_UPGRADE)]
	public int SuspensionUpgrades = Constants.VEHICLE_TOP_UPGRADE;
	[SerializeField, Range(Constants.VEHICLE_MIN_UPGRADE, Constants.VEHICLE_TOP_UPGRADE)]
	public int TireUpgrades = Constants.VEHICLE_TOP_UPGRADE;

	/// <summary>
	/// Found with FindObjectOfType on first access and cached afterwards.
	/// </summary>
	public static RalvarexGenerator instance
	{
		get
		{
			if (_instance == null)
				_instance = FindObjectOfType<RalvarexGenerator>();

			return _instance;
		}
	}

	private List<TerrainBlock> BlockTypesList;

	/// <summary>
	/// Most recently built piece; null until SetStartpoint runs.
	/// </summary>
	private GameObject _lastTerrain2D;

	private GameObject checkpoint;
	private GameObject startpoint;
	private GameObject bosspoint;
	private GameObject finishline;
	private GameObject destructibleObject;
	private GameObject level;

	public int Checkpoint { get; set; }

	/// <summary>
	/// X where Update placed the latest piece; the triggers compare car positions with it.
	/// </summary>
	private float _lastTargetPos;

	private List<GameObject> _createdTerrains;

	private Checkpoint checkpointScript;

	public Material Terrain2DMaterial { get; set; }

	public Material TerrainCapMaterial { get; set; }

	private void Awake()
	{
		// Checkpoint comes from a number parsed out of the object's name.
		Checkpoint = BellariaUtils.ParseNumber(gameObject.name);
	}

	// Use this for initialization
	void Start()
	{
		// Only here is GameInfo filled from this component's inspector values; otherwise the
		// values already in GameInfo are kept.
		if (!PlayerProgression.Initialized)
		{
			GameInfo.CurrentCheckpoint = Checkpoint;

			if (!GameInfo.Tutorial)
			{
				GameInfo.CurrentEpisodeData = BellariaUtils.CreateEpisode(CurrentEpisode);
				GameInfo.CurrentCheckpointData = BellariaUtils.CreateBaseEpisodes()[(int)CurrentEpisode - 1].Checkpoints[Checkpoint - 1];
			}
			else
			{
				GameInfo.CurrentEpisodeData = BellariaUtils.CreateEpisode(Enums.Episode.Prologue);
				GameInfo.CurrentCheckpointData = new CheckpointData();

				GameObject.Find("Reusable Token Stack").SetActive(false);
			}

			GameInfo.BossBattle = BossBattle;
		}

		// Per-episode cap and texture settings, copied into every piece built later. FreakCircus
		// repeats the Prologue values.
		switch (GameInfo.CurrentEpisodeData.Code)
		{
			case Enums.Episode.Prologue:
				Camera.main.backgroundColor = new Color(0, 0, 0, 0);
				textureSize = 16;
				capHeight = 2f;
				capOffset = 0.25f;
				capTextureTiling = 48;
				break;
			case Enums.Episode.Hillbilly:
				textureSize = 8;
				capHeight = 12f;
				capOffset = 5f;
				capTextureTiling = 8;
				break;
			case Enums.Episode.Ghetto:
				textureSize = 8;
				capHeight = 2f;
				capOffset = 0.5f;
				capTextureTiling = 24;
				break;
			case Enums.Episode.Scifi:
				textureSize = 8;
				capHeight = 8f;
				capOffset = 4f;
				capTextureTiling = 10;
				break;
			case Enums.Episode.Communism:
				textureSize = 8;
				capHeight = 12f;
				capOffset = 5f;
				capTextureTiling = 10;
				break;
			case Enums.Episode.Escobar:
				Camera.main.backgroundColor = new Color(0.6f, 0.06f, 0.29f);
				textureSize = 8;
				capHeight = 8f;
				capOffset = 4f;
				capTextureTiling = 10;
				break;
			case Enums.Episode.FreakCircus:
				Camera.main.backgroundColor = new Color(0, 0, 0, 0);
				textureSize = 16;
				capHeight = 2f;
				capOffset = 0.25f;
				capTextureTiling = 48;
				break;
		}

		// Copy of the inspector blocks. SetStartpoint writes it back into BlockTypes, and only
		// then do the appended blocks join the sequence.
		BlockTypesList = new List<TerrainBlock>(BlockTypes);

		if (target == null)
		{
			// Falls back to the object tagged Player; its parent is what gets positioned below.
			target = GameObject.FindGameObjectWithTag("Player").transform;
		}

		// A boss race ends on a finish-line block and any other race on a checkpoint block; an
		// empty block always follows.
		if (GameInfo.BossBattle)
		{
			// Update tracks the boss's AiCar transform alongside the player.
			bossTarget = GameInit.instance.CreateBoss(GameInfo.CurrentEpisodeData.Code).GetComponentInChildren<AiCar>().transform;

			BlockTypesList.Add(new FinishLineBlock());
		}
		else
		{
			BlockTypesList.Add(new CheckpointBlock());
		}

		BlockTypesList.Add(new EmptyBlock());

		// Materials and prefabs must exist before any piece is built, since SetStartpoint uses
		// both.
		LoadGraphics();
		LoadObjects();

		_createdTerrains = new List<GameObject>();

		if (_lastTerrain2D == null)
		{
			SetStartpoint();
		}
		else
		{
			CreateNextTerrain2D(Vector2.zero);
		}

		if (GameInfo.CurrentEpisode == (int)Enums.Episode.Escobar)
		{
			// Episode 5 uses different spawn X offsets; the player spawns 5 units above the first
			// collider point, wherever the kept car stood before, and the boss moves 5 below it.
			target.transform.parent.position = new Vector2(57f, _lastTerrain2D.GetComponent<EdgeCollider2D>().points[0].y + 5);
		}
		else
		{
			// Other episodes spawn at x 45, again 5 units above the first collider point.
			target.transform.parent.position = new Vector2(45f, _lastTerrain2D.GetComponent<EdgeCollider2D>().points[0].y + 5);
		}
		// The menu and the last race left the car and the driver's head kinematic.
		target.rigidbody2D.isKinematic = false;
		target.transform.parent.GetComponentInChildren<Head>().rigidbody2D.isKinematic = false;

		SmoothCamera2D.instance.SetTarget(target);

		if (bossTarget != null)
		{
			if (GameInfo.CurrentEpisode == (int)Enums.Episode.Escobar)
			{
				// Translate moves the boss by this vector instead of to it, so the result depends
				// on where the boss was created.
				bossTarget.transform.parent.Translate(new Vector2(33f, _lastTerrain2D.GetComponent<EdgeCollider2D>().points[0].y - 5));
			}
			else
			{
				bossTarget.transform.parent.Translate(new Vector2(44f, _lastTerrain2D.GetComponent<EdgeCollider2D>().points[0].y - 5));
			}
		}
	}

	// Update is called once per frame
	void Update()
	{
		if (!GameInfo.BossBattle)
		{
			// When the player is within 200 units of the marker, the marker moves 100 on and a
			// piece is built there. This repeats once per frame until the marker leads by 200,
			// e.g. a player at x 45 triggers pieces at 100, 200 and 300.
			if (target.transform.position.x > _lastTargetPos - 200f)
			{
				_lastTargetPos += 100f;

				// Stops once every block has been used up.
				if (currentTerrainBlock < BlockTypes.Length)
				{
					CreateNextTerrain2D(new Vector2(_lastTargetPos, 0));
				}
			}
		}
		else
		{
			// In a boss race the lead is only 100 units, and either the player or the boss can
			// trigger the next piece.
			if (target.transform.position.x > _lastTargetPos - 100f || bossTarget.transform.position.x > _lastTargetPos - 100f)
			{
				_lastTargetPos += 100f;

				if (currentTerrainBlock < BlockTypes.Length)
				{
					CreateNextTerrain2D(new Vector2(_lastTargetPos, 0));
				}
			}
		}
	}

	private float capHeight;
	private float capOffset;
	private int textureSize;
	private int capTextureTiling;

	/// <summary>
	/// Index into BlockTypes of the block being consumed; reaching BlockTypes.Length stops
	/// generation.
	/// </summary>
	private int currentTerrainBlock;
	private int lower = 0;

	private void CreateNextTerrain2D(Vector2 position)
	{
		// Each new piece starts as a fresh TerrainEditor2D at the marker's x and gets the
		// episode's materials and cap settings.
		var newTerrain = TerrainEditor2D.InstantiateTerrain2D(position);

		var terrainScript = newTerrain.GetComponent<TerrainEditor2D>();
		terrainScript.MainMaterial = Terrain2DMaterial;
		terrainScript.CapMaterial = TerrainCapMaterial;
		terrainScript.CapHeight = capHeight;
		terrainScript.CapOffset = capOffset;
		terrainScript.CapTextureTiling = capTextureTiling;
		terrainScript.TextureSize = textureSize;
		terrainScript.CreateCap = true;

		// Moves to the next block when fewer than 101 points remain, e.g. Width 400 with
		// CurrentCount 300 gives 401 > 400.
		if (BlockTypes[currentTerrainBlock].CurrentCount + 101 > BlockTypes[currentTerrainBlock].Width)
			currentTerrainBlock++;

		// Past the last block no shape is built, yet the piece is still finished and chained
		// below.
		if (currentTerrainBlock < BlockTypes.Length)
		{
			// Each block type maps to its own TerrainEditor2D builder. Every branch starts from
			// the previous piece's last vertex point, or from OFFSET for the first piece.
			if (BlockTypes[currentTerrainBlock] is HillGenerator2000)
			{
				var hill = (HillGenerator2000)BlockTypes[currentTerrainBlock];

				if (_lastTerrain2D != null)
				{
					terrainScript.HillTerrain(hill, _lastTerrain2D.GetComponent<TerrainEditor2D>().GetLastVertexPoint());
				}
				else
				{
					terrainScript.HillTerrain(hill, OFFSET);
				}
			}
			else if (BlockTypes[currentTerrainBlock] is DrawnBlock)
			{
				var drawn = (DrawnBlock)BlockTypes[currentTerrainBlock];

				if (_lastTerrain2D != null)
				{
					terrainScript.Terrain2D(drawn, _lastTerrain2D.GetComponent<TerrainEditor2D>().GetLastVertexPoint());
				}
				else
				{
					terrainScript.Terrain2D(drawn, OFFSET);
				}
			}
			else if (BlockTypes[currentTerrainBlock] is CheckpointBlock)
			{
				if (_lastTerrain2D != null)
				{
					// Uses the checkpoint instance made in LoadObjects, whose id was set there.
					terrainScript.Checkpoint(checkpointScript, _lastTerrain2D.GetComponent<TerrainEditor2D>().GetLastVertexPoint());
				}
				else
				{
					terrainScript.Checkpoint(checkpointScript, OFFSET);
				}
			}
			else if (BlockTypes[currentTerrainBlock] is BosspointBlock)
			{
				if (_lastTerrain2D != null)
				{
					terrainScript.Bosspoint(_lastTerrain2D.GetComponent<TerrainEditor2D>().GetLastVertexPoint());
				}
				else
				{
					terrainScript.Bosspoint(OFFSET);
				}
			}
			else if (BlockTypes[currentTerrainBlock] is FinishLineBlock)
			{
				if (_lastTerrain2D != null)
				{
					terrainScript.FinishLine(finishline, _lastTerrain2D.GetComponent<TerrainEditor2D>().GetLastVertexPoint());
				}
				else
				{
					terrainScript.FinishLine(finishline, OFFSET);
				}
			}
			else if (BlockTypes[currentTerrainBlock] is EmptyBlock)
			{
				if (_lastTerrain2D != null)
				{
					terrainScript.EmptyBlock(_lastTerrain2D.GetComponent<TerrainEditor2D>().GetLastVertexPoint());
				}
				else
				{
					terrainScript.EmptyBlock(OFFSET);
				}
			}
		}

		// The collider is refreshed after the shape is built; spawn heights are read from its
		// points.
		terrainScript.UpdateCollider();

		_createdTerrains.Add(newTerrain);
		// Becomes the anchor whose last vertex point starts the next piece.
		_lastTerrain2D = newTerrain;

		// Every built piece, the start piece included, carries the terrain tag.
		newTerrain.tag = "terrain";
	}

	private void LoadGraphics()
	{
		GameObject[] Artwork;
		Material[] Materials;

		// FreakCircus reuses the Prologue folders, and unknown episodes fall back to Hillbilly.
		switch (GameInfo.CurrentEpisodeData.Code)
		{
			case Enums.Episode.Prologue:
				Artwork = Resources.LoadAll<GameObject>(Constants.PROLOGUE_ART_FOLDER);
				Materials = Resources.LoadAll<Material>(Constants.PROLOGUE_MATERIAL_FOLDER);
				break;
			case Enums.Episode.Hillbilly:
				Artwork = Resources.LoadAll<GameObject>(Constants.HILLBILLY_ART_FOLDER);
				Materials = Resources.LoadAll<Material>(Constants.HILLBILLY_MATERIAL_FOLDER);
				break;
			case Enums.Episode.Ghetto:
				Artwork = Resources.LoadAll<GameObject>(Constants.GHETTO_ART_FOLDER);
				Materials = Resources.LoadAll<Material>(Constants.GHETTO_MATERIAL_FOLDER);
				break;
			case Enums.Episode.Scifi:
				Artwork = Resources.LoadAll<GameObject>(Constants.SCIFI_ART_FOLDER);
				Materials = Resources.LoadAll<Material>(Constants.SCIFI_MATERIAL_FOLDER);
				break;
			case Enums.Episode.Communism:
				Artwork = Resources.LoadAll<GameObject>(Constants.COMMUNISM_ART_FOLDER);
				Materials = Resources.LoadAll<Material>(Constants.COMMUNISM_MATERIAL_FOLDER);
				break;
			case Enums.Episode.Escobar:
				Artwork = Resources.LoadAll<GameObject>(Constants.ESCOBAR_ART_FOLDER);
				Materials = Resources.LoadAll<Material>(Constants.ESCOBAR_MATERIAL_FOLDER);
				break;
			case Enums.Episode.FreakCircus:
				Artwork = Resources.LoadAll<GameObject>(Constants.PROLOGUE_ART_FOLDER);
				Materials = Resources.LoadAll<Material>(Constants.PROLOGUE_MATERIAL_FOLDER);
				break;
			default:
				Artwork = Resources.LoadAll<GameObject>(Constants.HILLBILLY_ART_FOLDER);
				Materials = Resources.LoadAll<Material>(Constants.HILLBILLY_MATERIAL_FOLDER);
				break;
		}

		// Every artwork prefab is instantiated; only the cases below adjust a piece.
		foreach (var Graphic in Artwork)
		{
			var Piece = Instantiate(Graphic) as GameObject;

			switch (GameInfo.CurrentEpisodeData.Code)
			{
				case Enums.Episode.Hillbilly:
					if (Piece.name.Contains("Parallax Front"))
					{
						// Later checkpoints shift the front parallax left, e.g. checkpoint 3 gives
						// (3 - 1) * -2.5 = -5.
						Piece.GetComponent<ParallaxObject>().OffSet = (GameInfo.CurrentCheckpoint - 1) * -2.5f;
					}
					break;
				case Enums.Episode.Scifi:
					if (Piece.name.Contains("Loop Background"))
					{
						// Checkpoint 2 uses a fixed -40; the others use (checkpoint - 1) * -10,
						// e.g. -20 at checkpoint 3.
						if (GameInfo.CurrentCheckpoint == 2)
						{
							Piece.GetComponent<ParallaxObject>().OffSet = -40f;
						}
						else
						{
							Piece.GetComponent<ParallaxObject>().OffSet = (GameInfo.CurrentCheckpoint - 1) * -10f;
						}
					}
					break;
				case Enums.Episode.FreakCircus:
					if (Piece.name.Contains("Parallax Bottom"))
					{
						Piece.SetActive(false);
					}
					else if (Piece.name.Contains("Loop Background"))
					{
					}
					break;
				default:
					break;
			}
		}

		foreach (var Material in Materials)
		{
			// A name containing "cap" is checked first, so it wins over "road"; when several
			// materials match, the last one loaded is kept.
			if (Material.name.Contains("cap"))
			{
				TerrainCapMaterial = Material;
			}
			else if (Material.name.Contains("road"))
			{
				Terrain2DMaterial = Material;
			}
		}
	}

	private void LoadObjects()
	{
		switch (GameInfo.CurrentEpisodeData.Code)
		{
			case Enums.Episode.Prologue:
				// Only Prologue and Hillbilly place their startpoint at height 1000; the others
				// keep the prefab's own position.
				startpoint = Instantiate(Resources.Load<GameObject>("Episodes/Prologue/Objects/Startpoint"), new Vector3(0, 1000), Quaternion.identity) as GameObject;
				checkpoint = Instantiate(Resources.Load<GameObject>("Episodes/Prologue/Objects/Checkpoint")) as GameObject;
				finishline = Instantiate(Resources.Load<GameObject>("Episodes/Prologue/Objects/FinishLine")) as GameObject;
				break;
			case Enums.Episode.Hillbilly:
				startpoint = Instantiate(Resources.Load<GameObject>("Episodes/Hillbilly/Objects/Startpoint"), new Vector3(0, 1000), Quaternion.identity) as GameObject;
				checkpoint = Instantiate(Resources.Load<GameObject>("Episodes/Hillbilly/Objects/Checkpoint")) as GameObject;
				finishline = Instantiate(Resources.Load<GameObject>("Episodes/Hillbilly/Objects/FinishLine")) as GameObject;
				break;
			case Enums.Episode.Ghetto:
				startpoint = Instantiate(Resources.Load<GameObject>("Episodes/Ghetto/Objects/Startpoint")) as GameObject;
				checkpoint = Instantiate(Resources.Load<GameObject>("Episodes/Ghetto/Objects/Checkpoint")) as GameObject;
				finishline = Instantiate(Resources.Load<GameObject>("Episodes/Ghetto/Objects/FinishLine")) as GameObject;
				break;
			case Enums.Episode.Scifi:
				startpoint = Instantiate(Resources.Load<GameObject>("Episodes/Scifi/Objects/Startpoint")) as GameObject;
				checkpoint = Instantiate(Resources.Load<GameObject>("Episodes/Scifi/Objects/Checkpoint")) as GameObject;
				finishline = Instantiate(Resources.Load<GameObject>("Episodes/Scifi/Objects/FinishLine")) as GameObject;
				break;
			case Enums.Episode.Communism:
				startpoint = Instantiate(Resources.Load<GameObject>("Episodes/Communism/Objects/Startpoint")) as GameObject;
				checkpoint = Instantiate(Resources.Load<GameObject>("Episodes/Communism/Objects/Checkpoint")) as GameObject;
				finishline = Instantiate(Resources.Load<GameObject>("Episodes/Communism/Objects/FinishLine")) as GameObject;
				break;
			case Enums.Episode.Escobar:
				startpoint = Instantiate(Resources.Load<GameObject>("Episodes/Escobar/Objects/Startpoint")) as GameObject;
				checkpoint = Instantiate(Resources.Load<GameObject>("Episodes/Escobar/Objects/Checkpoint")) as GameObject;
				finishline = Instantiate(Resources.Load<GameObject>("Episodes/Escobar/Objects/FinishLine")) as GameObject;
				break;
			case Enums.Episode.FreakCircus:
				startpoint = Instantiate(Resources.Load<GameObject>("Episodes/FreakCircus/Objects/Startpoint")) as GameObject;
				checkpoint = Instantiate(Resources.Load<GameObject>("Episodes/FreakCircus/Objects/Checkpoint")) as GameObject;
				finishline = Instantiate(Resources.Load<GameObject>("Episodes/FreakCircus/Objects/FinishLine")) as GameObject;
				break;
			default:
				checkpoint = Resources.Load<GameObject>("Episodes/Hillbilly/Objects/Checkpoint");
				break;
		}

		// The instances get fixed names in place of the "(Clone)" names that Instantiate gives.
		checkpoint.name = "Checkpoint";
		startpoint.name = "Startpoint";
		finishline.name = "FinishLine";

		// The sign shows the translated map name with the checkpoint number, plus a random
		// message. Random.Range with int bounds excludes the upper one, so each index stays inside
		// RandomMessages.
		startpoint.transform.FindChild("Caravan").FindChild("Sign").FindChild("Episode Text").GetComponent<TextMesh>().text = Translatable.GetTranslation(Constants.Maps[GameInfo.CurrentEpisode], false) + " " + GameInfo.CurrentCheckpoint;
		startpoint.transform.FindChild("Caravan").FindChild("Sign").FindChild("Level Text").GetComponent<TextMesh>().text = Translatable.GetTranslation(Constants.RandomMessages[UnityEngine.Random.Range(0, Constants.RandomMessages.Length)], false);

		checkpointScript = checkpoint.GetComponent<Checkpoint>();
		// Points at the following checkpoint, e.g. 3 while playing checkpoint 2.
		checkpointScript.checkPointId = GameInfo.CurrentCheckpoint + 1;
	}

	private void SetStartpoint()
	{
		// The start piece sits at the origin and uses the same cap and texture settings as later
		// pieces.
		var newTerrain = TerrainEditor2D.InstantiateTerrain2D(Vector2.zero);

		var terrainScript = newTerrain.GetComponent<TerrainEditor2D>();
		terrainScript.MainMaterial = Terrain2DMaterial;
		terrainScript.CapMaterial = TerrainCapMaterial;
		terrainScript.CapHeight = capHeight;
		terrainScript.CapOffset = capOffset;
		terrainScript.CapTextureTiling = capTextureTiling;
		terrainScript.TextureSize = textureSize;
		terrainScript.CreateCap = true;

		BlockTypes = BlockTypesList.ToArray();

		// Hills count half their width and other blocks their full width. The first checkpoint,
		// finish, bosspoint or empty block adds 202 and ends the sum, e.g. hill 400, drawn 300,
		// checkpoint gives 200 + 300 + 202 = 702.
		foreach (var block in BlockTypes)
		{
			if (block is CheckpointBlock ||
				block is FinishLineBlock ||
				block is BosspointBlock ||
				block is EmptyBlock)
			{
				Length += 202;
				break;
			}

			if (block is HillGenerator2000)
			{
				Length += block.Width / 2;
			}
			else
			{
				Length += block.Width;
			}
		}

		// OFFSET is the start piece's base value, matching the first-piece case of the other
		// builders.
		terrainScript.Startpoint(startpoint, OFFSET);

		_lastTerrain2D = terrainScript.gameObject;

		terrainScript.UpdateCollider();

		_createdTerrains.Add(newTerrain);
		_lastTerrain2D = newTerrain;

		newTerrain.tag = "terrain";
	}

	private void OnDisable()
	{
		// Clears the static total so the next generator starts from zero.
		Length = 0;
	}
}
