/*
 * Describes the buyable cars. The abstract Vehicle holds the owned flag and the four upgrade
 * counters, and builds display text, upgrade prices and a bounce force from abstract data. The six
 * subclasses supply fixed values: prefab name, resource path, language keys, prices, engine RPM
 * range, sound path and an enum ID. All six use PremiumCredits. Name, Description, Prices and
 * CarSettings are rebuilt on every read, not cached.
 */
namespace FreakData
{
    public abstract class Vehicle
    {
        public abstract Enums.Vehicle GetID();
        /// <summary>
        /// Six per-step growth factors passed with BaseUpgradePrice to CreatePriceList; as numbers
        /// they are 1.5, 1.33, 1.25, 1.2, 1.33 and 1.2. The array belongs to each instance, so
        /// changing it changes only that vehicle's Prices.
        /// </summary>
        public float[] UpgradePriceMultipliers = new float[] {1.5f, 4f / 3f, 5f / 4f, 6f / 5f, 4f / 3f, 6f / 5f}; 

        /// <summary>
        /// Defaults to false. Of the shown cars, only HillbillyCar sets it true in its constructor.
        /// </summary>
        public bool Bought { get; set; }

        /// <summary>
        /// All four upgrade counters start at 1 from the constructor, not at int's default 0.
        /// Nothing here puts an upper limit on them.
        /// </summary>
        public int TopSpeedUpgrades { get; set; }
        public int TireUpgrades { get; set; }
        public int SuspensionUpgrades { get; set; }
        public int SpinUpgrades { get; set; }

        public Vehicle()
        {
            TopSpeedUpgrades = 1;
            TireUpgrades = 1;
            SuspensionUpgrades = 1;
            SpinUpgrades = 1;
        }

        /// <summary>
        /// Name and Description ask Translatable on every read, passing false as the second
        /// argument, and keep no copy.
        /// </summary>
        public virtual string Name
        {
            get { return Translatable.GetTranslation(LanguageKey, false); }
        }

        public virtual string Description
        {
            get { return Translatable.GetTranslation(DescriptionLanguageKey, false); }
        }

        public abstract string PrefabName { get; }

        public abstract string Path { get; }

        /// <summary>
        /// Every subclass returns a new settings object on each read, so changes to one result do
        /// not carry over to the next read.
        /// </summary>
        public abstract BaseCarSettings CarSettings { get; }

        public abstract string LanguageKey { get; }
        public abstract string DescriptionLanguageKey { get; }
        public abstract int BasePrice { get; }
        public abstract int BaseUpgradePrice { get; }
        public abstract Enums.CreditType CreditType { get; }

        /// <summary>
        /// Across the six cars, MinRpm ranges from 0.15 to 0.27 and MaxRpm from 0.35 to 1.
        /// </summary>
        public abstract float MinRpm { get; }
        public abstract float MaxRpm { get; }

        public abstract string EngineSoundPath { get; }

        public virtual float BounceForce
        {
            get
            {
                // Weight term plus a term that grows when falling. With gravityScale 1, mass 2 and
                // velocity.y -3: 1 × 2 × 9 + 3 × 5 = 33. It reads Car.instance, so a car must
                // exist in the scene.
                return ((Car.instance.rigidbody2D.gravityScale*Car.instance.rigidbody2D.mass*9) + -(Car.instance.transform.rigidbody2D.velocity.y)*5);
            }
        }

        public virtual float[] Prices
        {
            get
            {
                // Builds a new list on every read from the current BaseUpgradePrice and
                // multipliers.
                return BellariaUtils.CreatePriceList(BaseUpgradePrice, UpgradePriceMultipliers);
            }
        }

        public virtual int GetPriceForLevel(int upgradeLevel)
        {
            // The level is used directly as an array index, and an index outside Prices throws
            // IndexOutOfRangeException. The cast drops the fraction, so 7500.9 becomes 7500.
            return (int)Prices[upgradeLevel];
        }
	}
}

namespace FreakData
{
    /// <summary>
    /// Sixth ID, prefab "Dolan". BasePrice is 0, but the constructor leaves Bought false, so it
    /// starts out not owned.
    /// </summary>
    public class DolanCar : Vehicle
    {
        public DolanCar()
        {
        }

        public override string PrefabName
        {
            get { return "Dolan"; }
        }

        public override int BasePrice
        {
            get { return 0; }
        }

        public override int BaseUpgradePrice
        {
            // Same upgrade base as HillbillyCar, 5000, the lowest of the six.
            get { return 5000; }
        }

        public override string LanguageKey
        {
            get { return Constants.VEHICLE_SIXTH_LANGUAGE_KEY; }
        }

        public override string DescriptionLanguageKey
        {
            get { return Constants.VEHICLE_SIXTH_DESCRIPTION_KEY; }
        }

        public override Enums.CreditType CreditType
        {
            get { return Enums.CreditType.PremiumCredits; }
        }

        public override BaseCarSettings CarSettings
        {
            get { return new DolanSettings(); }
        }

        public override string Path
        {
            get { return Constants.DOLAN_VEHICLE_PATH; }
        }

        public override float MinRpm
        {
            get
            {
                return 0.2f;
            }
        }

        public override float MaxRpm
        {
            get
            {
                // RPM range 0.2–0.5.
                return 0.5f;
            }
        }

        public override string EngineSoundPath
        {
            get { return Constants.SIXTH_CAR_SOUND; }
        }

        public override Enums.Vehicle GetID()
        {
            return Enums.Vehicle.Sixth;
        }
    }
}
namespace FreakData
{
    /// <summary>
    /// Fifth ID. It has the highest BasePrice (500) and BaseUpgradePrice (25000) of the six.
    /// </summary>
    public class EscobarCar : Vehicle
    {
        public EscobarCar()
        {
        }

        public override string PrefabName
        {
            get { return "Escobar"; }
        }

        public override int BasePrice
        {
            get { return 500; }
        }

        public override int BaseUpgradePrice
        {
            get { return 25000; }
        }

        public override string LanguageKey
        {
            get { return Constants.VEHICLE_FIFTH_LANGUAGE_KEY; }
        }

        public override string DescriptionLanguageKey
        {
            get { return Constants.VEHICLE_FIFTH_DESCRIPTION_KEY; }
        }

        public override Enums.CreditType CreditType
        {
            get { return Enums.CreditType.PremiumCredits; }
        }

        public override BaseCarSettings CarSettings
        {
            get { return new EscobarSettings(); }
        }

        public override string Path
        {
            get { return Constants.ESCOBAR_VEHICLE_PATH; }
        }

        public override float MinRpm
        {
            get
            {
                return 0.2f;
            }
        }

        public override float MaxRpm
        {
            get
            {
                // Shares the 0.2–0.9 RPM range with TankCar.
                return 0.9f;
            }
        }

        public override string EngineSoundPath
        {
            get { return Constants.FIFTH_CAR_SOUND; }
        }

        public override Enums.Vehicle GetID()
        {
            return Enums.Vehicle.Fifth;
        }
    }
}
namespace FreakData
{
    /// <summary>
    /// Second ID. Its prefab is named "LowRider", so anything that loads by PrefabName uses that
    /// string, not the class name.
    /// </summary>
    public class GhettoCar : Vehicle
    {
        public GhettoCar()
        {
        }

        public override string PrefabName
        {
            get { return "LowRider"; }
        }

        public override int BasePrice
        {
            get { return 125; }
        }

        public override int BaseUpgradePrice
        {
            get { return 6000; }
        }

        public override string LanguageKey
        {
            get { return Constants.VEHICLE_SECOND_LANGUAGE_KEY; }
        }

        public override string DescriptionLanguageKey
        {
            get { return Constants.VEHICLE_SECOND_DESCRIPTION_KEY; }
        }

        public override Enums.CreditType CreditType
        {
            get { return Enums.CreditType.PremiumCredits; }
        }

        public override BaseCarSettings CarSettings
        {
            get { return new GhettoSettings(); }
        }

        public override string Path
        {
            get { return Constants.GHETTO_VEHICLE_PATH; }
        }

        public override float MinRpm
        {
            get
            {
                // 0.27 is the highest minimum RPM among the six cars.
                return 0.27f;
            }
        }

        public override float MaxRpm
        {
            get
            {
                return 0.5f;
            }
        }

        public override string EngineSoundPath
        {
            get { return Constants.SECOND_CAR_SOUND; }
        }

        public override Enums.Vehicle GetID()
        {
            return Enums.Vehicle.Second;
        }
    }
}
namespace FreakData
{
    /// <summary>
    /// First ID, with BasePrice 0.
    /// </summary>
    public class HillbillyCar : Vehicle
    {
        public HillbillyCar()
        {
            // The only shown constructor that marks its car as owned, so this car is available
            // from the start.
            Bought = true;
        }
        public override string PrefabName
        {
            get { return "Hillbilly"; }
        }

        public override int BasePrice
        {
            get { return 0; }
        }

        public override int BaseUpgradePrice
        {
            get { return 5000; }
        }

        public override string LanguageKey
        {
            get { return Constants.VEHICLE_FIRST_LANGUAGE_KEY; }
        }

        public override string DescriptionLanguageKey
        {
            get { return Constants.VEHICLE_FIRST_DESCRIPTION_KEY; }
        }

        public override Enums.CreditType CreditType
        {
            get { return Enums.CreditType.PremiumCredits; }
        }

        public override BaseCarSettings CarSettings
        {
            get { return new HillbillySettings(); }
        }

        public override string Path
        {
            get { return Constants.HILLBILLY_VEHICLE_PATH; }
        }

        public override float MinRpm
        {
            get
            {
                return 0.15f;
            }
        }

        public override float MaxRpm
        {
            get
            {
                // 0.35 is the lowest maximum RPM of the six.
                return 0.35f;
            }
        }

        public override string EngineSoundPath
        {
            get { return Constants.FIRST_CAR_SOUND; }
        }

        public override Enums.Vehicle GetID()
        {
            return Enums.Vehicle.First;
        }
    }
}
namespace FreakData
{
    /// <summary>
    /// Third ID, prefab "HoverCar". BasePrice 200 and upgrade base 15000.
    /// </summary>
    public class ScifiCar : Vehicle
    {
        public ScifiCar()
        {
        }

        public override string PrefabName
        {
            get { return "HoverCar"; }
        }

        public override int BasePrice
        {
            get { return 200; }
        }

        public override int BaseUpgradePrice
        {
            get { return 15000; }
        }

        public override string LanguageKey
        {
            get { return Constants.VEHICLE_THIRD_LANGUAGE_KEY; }
        }

        public override string DescriptionLanguageKey
        {
            get { return Constants.VEHICLE_THIRD_DESCRIPTION_KEY; }
        }

        public override Enums.CreditType CreditType
        {
            get { return Enums.CreditType.PremiumCredits; }
        }

        public override BaseCarSettings CarSettings
        {
            get { return new ScifiSettings(); }
        }

        public override string Path
        {
            get { return Constants.SCIFI_VEHICLE_PATH; }
        }

        public override float MinRpm
        {
            get
            {
                return 0.15f;
            }
        }

        public override float MaxRpm
        {
            get
            {
                // 0.15–1 is the widest RPM range of the six.
                return 1f;
            }
        }

        public override string EngineSoundPath
        {
            get { return Constants.THIRD_CAR_SOUND; }
        }

        public override Enums.Vehicle GetID()
        {
            return Enums.Vehicle.Third;
        }
    }
}
namespace FreakData
{
    /// <summary>
    /// Fourth ID, prefab "Tank". BasePrice 300 and upgrade base 20000.
    /// </summary>
    public class TankCar : Vehicle
    {

        public TankCar()
        {
        }

        public override string PrefabName
        {
            get { return "Tank"; }
        }

        public override int BasePrice
        {
            get { return 300; }
        }

        public override int BaseUpgradePrice
        {
            get { return 20000; }
        }

        public override string LanguageKey
        {
            get { return Constants.VEHICLE_FOURTH_LANGUAGE_KEY; }
        }


        public override string DescriptionLanguageKey
        {
            get { return Constants.VEHICLE_FOURTH_DESCRIPTION_KEY; }
        }

        public override Enums.CreditType CreditType
        {
            get { return Enums.CreditType.PremiumCredits; }
        }

        public override BaseCarSettings CarSettings
        {
            get { return new TankSettings(); }
        }

        public override string Path
        {
            // The path comes from COMMUNISM_VEHICLE_PATH, a constant not named after this class.
            get { return Constants.COMMUNISM_VEHICLE_PATH; }
        }

        public override float MinRpm
        {
            get
            {
                return 0.2f;
            }
        }

        public override float MaxRpm
        {
            get
            {
                return 0.9f;
            }
        }

        public override string EngineSoundPath
        {
            get { return Constants.FOURTH_CAR_SOUND; }
        }

        public override Enums.Vehicle GetID()
        {
            return Enums.Vehicle.Fourth;
        }
    }
}
