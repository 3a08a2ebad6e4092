#region Using Statements

using UnityEngine;


#endregion

/* 
 * Class to hold GameSparks specific product properties 
 */
public class IAPProduct
{
    public string productIdentifier;
    public string title;
    public string description;
    /// <summary>
    /// Held as a float amount; formattedPrice is the text meant for display.
    /// </summary>
    public float priceInUSD;
    public string formattedPrice;

    // Deviate from IAP store's Product concept. This is to combine a few concepts in our game to keep things simple.
    public IAPItem iAPItem;
    /// <summary>
    /// Defaults to false unless something sets it.
    /// </summary>
    public bool isDefaultProduct;
}
