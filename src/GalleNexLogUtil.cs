using UnityEngine;

/// <summary>
/// Gallenex log util.
/// </summary>
public class GalleNexLogUtil
{
    /// <summary>
    /// The purchase amount.
    /// </summary>
    private static double purchaseAmount;

    /// <summary>
    /// Logs the achieved level event.
    /// </summary>
    public static void logAchievedLevelEvent()
    {
        Debug.Log("Unity3D logAchievedLevelEvent calling...");
        // Levels 5 through 30 in steps of 5 reach their own branch, but both branches take no
        // action.
        switch (RoleDataCenter.roleInfoData.roleInfoBean.lv)
        {
            case 5:
            case 10:
            case 15:
            case 20:
            case 25:
            case 30:
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Logs the added to cart event.
    /// </summary>
    /// <param name="contentId">Content identifier.</param>
    /// <param name="contentType">Content type.</param>
    /// <param name="currency">Currency.</param>
    /// <param name="price">Price.</param>
    public static void logAddedToCartEvent(string contentId, string contentType, string currency, double price)
    {
        Debug.Log("Unity3D logAddedToCartEvent calling...");
    }

    /// <summary>
    /// Logs the completed registration event.
    /// </summary>
    /// <param name="registrationMethod">Registration method.</param>
    public static void logCompletedRegistrationEvent(string registrationMethod)
    {
        Debug.Log("Unity3D logCompletedRegistrationEvent calling...");
    }

    /// <summary>
    /// Logs the completed tutorial event.
    /// </summary>
    public static void logCompletedTutorialEvent()
    {
        Debug.Log("Unity3D logCompletedTutorialEvent calling...");
    }

    /// <summary>
    /// Logs the unlocked achievement event.
    /// </summary>
    /// <param name="description">Description.</param>
    public static void logUnlockedAchievementEvent(string description)
    {
        Debug.Log("Unity3D logUnlockedAchievementEvent calling...");
    }

    /// <summary>
    /// Logs the login event.
    /// </summary>
    public static void logLoginEvent()
    {
        Debug.Log("Unity3D logLoginEvent calling...");
    }

    /// <summary>
    /// Logs the update event.
    /// </summary>
    public static void logUpdateEvent()
    {
        Debug.Log("Unity3D logUpdateEvent calling...");
    }

    /// <summary>
    /// Logs the purchase.
    /// </summary>
    public static void logPurchase()
    {
        Debug.Log("Unity3D logPurchase calling...");
    }

    /// <summary>
    /// Records the charge info.
    /// </summary>
    /// <param name="purchase">Purchase.</param>
    public static void RecordChargeInfo(double purchase)
    {
        purchaseAmount = purchase;
    }
}
