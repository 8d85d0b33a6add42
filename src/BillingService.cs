/// <summary>
/// Hears the store: readiness and purchases.
/// </summary>
public class BillingService
{
    private static BillingService _instance;

    public static BillingService Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new BillingService();
            }
            return _instance;
        }
    }

    public void CheckIfReady() { }
}
