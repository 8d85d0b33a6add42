// MenuScene's garage, tuning, shop and out-of-coins windows as the host builds them, and the car
// prefabs the garage loads by each vehicle's Path.
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>
        /// Sprites are loaded as "Art/&lt;name&gt; 1" through "Art/&lt;name&gt; &lt;count&gt;". For
        /// example, Art("Boost Can", 5) loads "Art/Boost Can 1" to "Art/Boost Can 5". Any name
        /// Resources.Load cannot find leaves a null in that slot.
        /// </summary>
        static Sprite[] Art(string name, int count)
        {
            Sprite[] sprites = new Sprite[count];
            for (int i = 0; i < count; i++)
                sprites[i] = Resources.Load<Sprite>("Art/" + name + " " + (i + 1));
            return sprites;
        }

        /// <summary>
        /// Menu must set ui.GaragePanel before this runs, because every garage object is parented
        /// under it.
        /// </summary>
        static void Garage(UIManagerMenu ui)
        {
            Transform garage = ui.GaragePanel.transform;
            CarScroll scroll = Make.Node("Car Scroll", garage, 0f, 1f).Add<CarScroll>();
            scroll.Cars = Make.Node("Cars", scroll.transform).transform;
            // There is one credit type per car, and the loop takes its count from this array. The
            // cars are therefore codes 0 to 4, and the array's order decides which currency each
            // car is bought with.
            Enums.CreditType[] prices = { Enums.CreditType.PremiumCredits, Enums.CreditType.Credits, Enums.CreditType.Credits,
                Enums.CreditType.PremiumCredits, Enums.CreditType.PremiumCredits };
            for (int i = 0; i < prices.Length; i++)
            {
                FreakData.Vehicle vehicle = BellariaUtils.CreateVehicle((Enums.Vehicle)i);
                // Car buttons are laid out 8 units apart inside the Cars node. For example, "Car
                // 3" (i = 2) sits at x = 16.
                Button button = Make.Button("Car " + (i + 1), scroll.Cars, "car_button", i * 8f);
                button.Scrollable = true;
                CarItem car = button.gameObject.Add<CarItem>();
                car.CarCode = (Enums.Vehicle)i;
                car.CreditType = prices[i];
                // The name and description come only from the vehicle's language keys. Their text
                // stays empty until the Translatable that Make.Text adds fills it.
                Make.Text("Car Name Text", car.transform, "", vehicle.LanguageKey, 0f, -2f);
                Make.Text("Car Description Text", car.transform, "", vehicle.DescriptionLanguageKey, 0f, -2.5f);
                Make.Text("Price Text", Make.Node("Price Tag", car.transform, 2f, 1f).transform);
                // The panel sprite is loaded but its renderer is disabled, while the object itself
                // stays active.
                Make.Sprite("Panel", car.transform, 0f, 0f, false);
                GameObject graphic = Make.Node("Car Graphic", car.transform);
                graphic.Add<UpgradeGraphics>().CarCode = car.CarCode;
                // Boost Motors is made under the car graphic but switched off.
                Make.Sprite("Boost Motors", graphic.transform).gameObject.SetActive(false);
            }
            ui.GarageSlot = Make.Node("Garage Car", garage);
            Make.Node("Garage Slot", ui.GarageSlot.transform, 0f, -1f);
            // The garage's Next and Previous buttons take the same positions, (±6, -4), as the
            // tuning panel's.
            Make.Button("Next Button", garage, "next_button", 6f, -4f);
            Make.Button("Previous Button", garage, "previous_button", -6f, -4f);
        }

        /// <summary>
        /// Menu must set ui.TuningPanel first, because the TuningPanel component is added to that
        /// object.
        /// </summary>
        static void Tuning(UIManagerMenu ui)
        {
            Transform tuning = ui.TuningPanel.transform;
            TuningPanel panel = tuning.gameObject.Add<TuningPanel>();
            panel.BrireRoCans = Art("Boost Can", 5);
            panel.BrireRoSprite = Make.Sprite("Boost Can", tuning, 3f, -3f);
            ui.TuningSlot = Make.Node("Tuning Slot", tuning, -3f, 0f).transform;
            ui.DudePoint = Make.Node("Dude Point", tuning, -3f, 1f).transform;
            panel.Dude = Make.Node("Dude", tuning);
            panel.Dude.Add<UIDude>().Helmet = Make.Sprite("Helmet", panel.Dude.transform).gameObject;
            Make.Button("Car Tab Button", tuning, "car_tab", 1f, 3f);
            Make.Button("Character Tab Button", tuning, "character_tab", 3f, 3f);
            Make.Button("Freak Tab Button", tuning, "freak_tab", 5f, 3f);

            // The car tab is left active, while the character and freak tabs are made inactive, so
            // the car tab is the one showing at start.
            ui.CarTab = Make.Node("Car Tab", tuning);
            string[] upgrades = { "Top Speed", "Spin", "Suspension", "Tires" };
            for (int i = 0; i < upgrades.Length; i++)
            {
                UpgradeItem upgrade = Make.Button(upgrades[i] + " Upgrade", ui.CarTab.transform, "upgrade_button", 3f, 2f - i).gameObject.Add<UpgradeItem>();
                // Each upgrade type is cast from its index, so the names array must follow the
                // Enums.CarUpgrade order. "Top Speed" is 0 and "Tires" is 3, and their rows sit at
                // y = 2 down to -1.
                upgrade.UpgradeType = (Enums.CarUpgrade)i;
                upgrade.CreditType = Enums.CreditType.Credits;
                upgrade.PriceTag = Make.Node("Price Tag", upgrade.transform, 2f);
                Make.Text("Price Text", upgrade.PriceTag.transform, "", string.Empty);
                LevelBar bar = Make.Node("Level Indicator", upgrade.transform, -1f).Add<LevelBar>();
                // The bar has one segment per upgrade level up to Constants.VEHICLE_TOP_UPGRADE.
                // Segments are 0.2 apart, so segment 3 sits at local x = 0.4 in a bar placed at x
                // = -1.
                bar.Segments = new SpriteRenderer[Constants.VEHICLE_TOP_UPGRADE];
                for (int s = 0; s < bar.Segments.Length; s++)
                    bar.Segments[s] = Make.Sprite("Segment " + (s + 1), bar.transform, s * 0.2f);
            }

            ui.CharacterTab = Make.Node("Character Tab", tuning, 0f, 0f, false);
            FreakItem("Helmet Item", ui.CharacterTab.transform, Enums.FreakItem.Helmet, Enums.ItemType.Durable, 20, 2f);
            ui.FreakTab = Make.Node("Freak Tab", tuning, 0f, 0f, false);
            // The boost item carries both a FreakShopItem and a BoostItem on the same object. The
            // first sells the item for 100, and the second sells single shots.
            FreakShopItem boost = FreakItem("Boost Item", ui.FreakTab.transform, Enums.FreakItem.Boost, Enums.ItemType.Consumable, 100, 2f);
            BoostItem shots = boost.gameObject.Add<BoostItem>();
            shots.Price = 15;
            shots.CreditType = Enums.CreditType.PremiumCredits;
            shots.BuyShotButton = Make.Button("Buy Shot Button", boost.transform, "buy_shot_button", 2f, -0.5f).gameObject;
            // The price label is taken from shots.Price, so it reads "15" and follows any change
            // made to that value above.
            Make.Text("Price Text", shots.BuyShotButton.transform, shots.Price.ToString());
            shots.BuyShotButton.SetActive(false);
            shots.BoostCountText = Make.Text("Shot Count", boost.transform, "0", null, -1f);
            // ShotCount is the object of BoostCountText, so hiding one hides the other.
            shots.ShotCount = shots.BoostCountText.gameObject;
            shots.ShotCount.SetActive(false);
            shots.ShotText = Make.Text("Shot Text", boost.transform, "", "UI.Shots", -2f).gameObject;
            shots.ShotText.SetActive(false);
            // Freak items are stacked down the tab by y: boost at 2, ghost car at 1 and power grip
            // at 0.
            FreakItem("Ghost Car Item", ui.FreakTab.transform, Enums.FreakItem.GhostCar, Enums.ItemType.Durable, 450, 1f);
            FreakItem("Power Grip Item", ui.FreakTab.transform, Enums.FreakItem.PowerGrip, Enums.ItemType.Durable, 300, 0f);

            Make.Button("Next Button", tuning, "next_button", 6f, -4f);
            Make.Button("Previous Button", tuning, "previous_button", -6f, -4f);
            Make.Node("Sparkles", tuning).Add<ParticleSystem>();
        }

        /// <summary>
        /// Every item made here is priced in PremiumCredits. Its price text is given no key, so the
        /// number shows as is, for example "450", without translation. The item is returned so
        /// callers can add more components to it.
        /// </summary>
        static FreakShopItem FreakItem(string name, Transform tab, Enums.FreakItem code, Enums.ItemType type, int price, float y)
        {
            FreakShopItem item = Make.Button(name, tab, "freakstuff_button", 3f, y).gameObject.Add<FreakShopItem>();
            item.FreakItemCode = code;
            item.ItemType = type;
            item.Price = price;
            item.CreditType = Enums.CreditType.PremiumCredits;
            item.PriceTag = Make.Node("Price Tag", item.transform, 2f);
            Make.Text("Price Text", item.PriceTag.transform, price.ToString());
            return item;
        }

        static void Shop(UIManagerMenu ui)
        {
            // Make.Window makes the shop inactive, with a background and a close button, so it
            // stays hidden until something opens it.
            Transform shop = Make.Window("Shop Panel", "shop_window");
            ui.ShopPanel = shop.gameObject;
            int[] coins = { 1000, 5000, 20000 };
            for (int i = 0; i < coins.Length; i++)
                Make.Button("Coin Pack " + (i + 1), shop, "credits_button", -3f, 1f - i, coins[i].ToString()).Parameter = coins[i];
            Transform packs = Make.Node("Buttons", Make.Node("Gem Packs", shop).transform).transform;
            // packs.parent is the "Gem Packs" node, so IAPItems sits one level above the buttons.
            packs.parent.gameObject.Add<IAPItems>();
            int[] gems = { 100, 550, 1200, 2500 };
            for (int i = 0; i < gems.Length; i++)
            {
                Button pack = Make.Button("Gem Pack " + (i + 1), packs, "premium_credits_button", 3f, 1f - i);
                pack.Parameter = gems[i];
                Make.Text("Credit Amount Text", pack.transform, "Gems " + gems[i]);
                // Price text starts empty and has no key.
                Make.Text("Credit Price Text", pack.transform, string.Empty, null, 0f, -0.3f);
            }
            // The mask is placed at x = 3, the column the gem packs use.
            ui.OutOfOrderMask = Make.Sprite("Out Of Order Mask", shop, 3f).gameObject;

            Transform dialog = Make.Window("Out Of Coins Dialog", "out_of_coins_window");
            ui.OutOfCoinsDialog = dialog.gameObject;
            GemDialog gemDialog = dialog.gameObject.Add<GemDialog>();
            Make.Text("Question Text", dialog, "", "UI.UseGems", 0f, 1f);
            gemDialog.CoinsMissingText = Make.Text("Coins Missing Text", dialog, "0", null, -1f);
            gemDialog.GemsNeededText = Make.Text("Gems Needed Text", dialog, "0", null, 1f);
            // "UI.Yes" is the button label, so it is shown translated.
            gemDialog.UseGemsButton = Make.Button("Use Gems Button", dialog, "use_gems_button", 0f, -1f, "UI.Yes");
        }

        static void RegisterVehicles()
        {
            // The loop runs from code 0 through Enums.Vehicle.Sixth inclusive.
            for (int i = 0; i <= (int)Enums.Vehicle.Sixth; i++)
            {
                FreakData.Vehicle vehicle = BellariaUtils.CreateVehicle((Enums.Vehicle)i);
                // vehicle is declared inside the loop body, so each lambda captures its own copy,
                // not the last one. Each Path gets the builder for its own car.
                EngineHost.RegisterAsset(vehicle.Path, () => Vehicle(vehicle));
            }
        }

        /// <summary>A car: its root shows the upgrade parts; the body, tagged "Player", drives.</summary>
        static GameObject Vehicle(FreakData.Vehicle vehicle)
        {
            // This code picks the model-specific parts below: a sack bed for Fifth, no rear
            // suspension for Third, and a middle wheel for Fourth.
            Enums.Vehicle code = vehicle.GetID();
            GameObject root = Make.Node(vehicle.PrefabName);
            UpgradeGraphics graphics = root.Add<UpgradeGraphics>();
            graphics.CarCode = code;
            // Each part gets seven sprites, "Art/<PrefabName> Body 1" to "... Body 7", and the
            // same for motor, suspension and tires.
            graphics.BodySprites = Art(vehicle.PrefabName + " Body", 7);
            graphics.MotorSprites = Art(vehicle.PrefabName + " Motor", 7);
            graphics.SuspensionSprites = Art(vehicle.PrefabName + " Suspension", 7);
            graphics.TireSprites = Art(vehicle.PrefabName + " Tire", 7);

            GameObject body = Make.Sprite("Body", root.transform).gameObject;
            body.tag = "Player";
            // chassis is the one body that every wheel joint and the driver's seat joint connect
            // to.
            Rigidbody2D chassis = body.Add<Rigidbody2D>();
            body.Add<BoxCollider2D>().size = new Vector2(2f, 0.8f);
            body.Add<Car>();
            body.Add<StatsCounter>();
            // The "Chassis" child is tagged "Body" and has a 1.8 × 0.6 box inside the body's 2 ×
            // 0.8 one. It has no Rigidbody2D of its own.
            Make.Node("Chassis", body.transform, 0f, 0f, true, "Body").Add<BoxCollider2D>().size = new Vector2(1.8f, 0.6f);
            if (code == Enums.Vehicle.Fifth)
                SackBed(root.transform);
            Make.Sprite("Motor", root.transform, 0.8f, 0.2f);
            Make.Sprite("Suspension Front", root.transform, 0.9f, -0.3f);
            PlayerWheel("Wheel Front", root.transform, 1f, "front_tire", chassis);
            if (code != Enums.Vehicle.Third)
                Make.Sprite("Suspension Back", root.transform, -0.9f, -0.3f);
            PlayerWheel("Wheel Back", root.transform, -1f, "rear_tire", chassis);
            if (code == Enums.Vehicle.Fourth)
                PlayerWheel("Wheel Middle", root.transform, 0f, "rear_tire", chassis);
            // The driver is added last among the physics parts, after chassis exists for his seat
            // joint.
            Driver(root.transform, chassis);
            Make.Sprite("Boost Motors", root.transform, -1.2f).gameObject.SetActive(false);
            return root;
        }

        /// <summary>The Escobar car's bed, with the sacks it carries.</summary>
        static void SackBed(Transform car)
        {
            // A trigger at (-0.8, 0.6) holds the SackCounter, so sacks can pass into it without
            // colliding.
            BoxCollider2D bed = Make.Node("Sack Bed", car, -0.8f, 0.6f).Add<BoxCollider2D>();
            bed.isTrigger = true;
            bed.gameObject.Add<SackCounter>();
            for (int i = 1; i <= 3; i++)
            {
                // Sacks are parented to the car root, not the bed, at x = -0.9, -0.6 and -0.3. For
                // example, i = 1 gives -1.2 + 0.3 = -0.9.
                GameObject sack = Make.Sprite("Sack " + i, car, -1.2f + i * 0.3f, 0.8f).gameObject;
                sack.Add<CircleCollider2D>().radius = 0.15f;
                // Each sack has its own Rigidbody2D, so it moves apart from the car.
                sack.Add<Rigidbody2D>();
            }
        }

        /// <summary>
        /// Wheels always sit at y = -0.6, and x alone places each one. The tag separates front from
        /// rear, and a WheelJoint2D ties the wheel to the chassis.
        /// </summary>
        static GameObject Wheel(string name, Transform car, float x, string tag, Rigidbody2D chassis)
        {
            GameObject wheel = Make.Sprite(name, car, x, -0.6f).gameObject;
            wheel.tag = tag;
            wheel.Add<CircleCollider2D>();
            wheel.Add<Rigidbody2D>();
            wheel.Add<WheelJoint2D>().connectedBody = chassis;
            return wheel;
        }

        /// <summary>
        /// A player wheel is a plain wheel with Tire, SuspensionFix and WheelLocationFix added on
        /// top.
        /// </summary>
        static void PlayerWheel(string name, Transform car, float x, string tag, Rigidbody2D chassis)
        {
            GameObject wheel = Wheel(name, car, x, tag, chassis);
            wheel.Add<Tire>();
            wheel.Add<SuspensionFix>();
            wheel.Add<WheelLocationFix>();
        }

        /// <summary>The driver: his head sits on the car by a joint that lets go when he dies.</summary>
        static void Driver(Transform car, Rigidbody2D chassis)
        {
            Dude dude = Make.Sprite("Dude", car, -0.2f, 0.5f).gameObject.Add<Dude>();
            dude.Face = Make.Sprite("Face", dude.transform, 0f, 0.8f);
            dude.NormalFace = Resources.Load<Sprite>("Art/Face Normal");
            dude.HurtFace = Resources.Load<Sprite>("Art/Face Hurt");
            dude.BoostFace = Resources.Load<Sprite>("Art/Face Boost");
            dude.DeadFace = Resources.Load<Sprite>("Art/Face Dead");
            dude.Explosion = Make.Node("Explosion", dude.transform).Add<ParticleSystem>();
            // The head sits at the same local offset (0, 0.8) as the face sprite, and is tagged
            // "Head".
            GameObject headObject = Make.Node("Head", dude.transform, 0f, 0.8f, true, "Head");
            headObject.Add<Rigidbody2D>();
            headObject.Add<CircleCollider2D>().radius = 0.3f;
            DistanceJoint2D seat = headObject.Add<DistanceJoint2D>();
            seat.connectedBody = chassis;
            // The Dude keeps the seat joint that links the head to the chassis.
            dude.Seat = seat;
            Head head = headObject.Add<Head>();
            // Head and Dude refer to each other: the Dude holds Seat, and the Head holds dude.
            head.dude = dude;
            head.hitParticle = Make.Node("Hit Particles", headObject.transform);
            head.hitParticle.Add<ParticleSystem>();
            // The helmet sprite and its particles hang under one holder, so they can be handled as
            // a group.
            head.HelmetHolder = Make.Node("Helmet Holder", headObject.transform);
            Make.Sprite("Helmet", head.HelmetHolder.transform);
            Make.Node("Helmet Particles", head.HelmetHolder.transform).Add<ParticleSystem>();
        }
    }
}
