/*
 * Shows a test screen with two labelled buttons in one layout area, drawn through Unity's
 * immediate-mode GUI.
 */
using UnityEngine;


public class Example : MonoBehaviour
{
    private string registrationUsername = "demo_user";
    private string purchaseUsername = "demo_user";
    private string purchasePrice = "0.99";
    private string purchaseCurrency = "USD";

    private string clientID = "YOUR_CLIENT_ID";

    void Start()
    {
    }

    void Update()
    {
        
    }

    
    void OnGUI()
    {
        // The area starts 30 pixels in from the top-left and stops 20 pixels short of the right
        // and bottom edges, because the width is Screen.width - 50.
        GUILayout.BeginArea(new Rect(30, 30, Screen.width - 50, Screen.height - 50));
        {
            // The flexible space placed first pushes the buttons down to the bottom of the area.
            GUILayout.FlexibleSpace();

            if (GUILayout.Button("Test Registration"))
            {
                
            }

            if (GUILayout.Button("Test Purchase Validation"))
            {
                
            }
        }
        GUILayout.EndArea();
    }
}
