/*
 * Handles a click on a level icon by writing the chosen colour, level type and level number into
 * PersistanceControl and then loading RaceScene. The level number comes from the text of the
 * levelText object. Types 3 to 5 load only when the store balance of extralevels_id is above zero;
 * otherwise a purchase is started and no scene loads.
 */
using UnityEngine;
using System;

namespace Soomla.Store.SoomlaSytatia
{
    public class SelectLevel : MonoBehaviour
    {

        private SpriteRenderer sprRenderer;
        private bool locked;
        public GameObject levelText;

        public int colorNumber;
        public int firstLevel;
        public int levelType;
        public bool customLevels;

        // Use this for initialization
        void Start()
        {
            // A custom-levels icon clears the custom flag when it appears and sets it again only
            // when it is clicked.
            if (customLevels)
            {
                PersistanceControl.control.inCustomLevelsMode = false;
            }
        }

        // Update is called once per frame
        void Update()
        {
            Ray mouseRay = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit mouseHit;

            Debug.DrawRay(mouseRay.origin, mouseRay.direction, Color.green);
            if (Input.GetMouseButtonDown(0))
            {
                if (collider.Raycast(mouseRay, out mouseHit, 100.0f))
                {
                    Debug.Log("Level Selected:");
                    // These shared values are written before the type checks below, so they change
                    // even when the click ends in a purchase attempt or in a levelType with no
                    // branch.
                    PersistanceControl.control.currentTypeOfColor = levelType;
                    if (customLevels)
                    {
                        PersistanceControl.control.inCustomLevelsMode = true;
                    }
                    PersistanceControl.control.currentColour = colorNumber;
                    // Convert.ToInt32 throws FormatException if the label text is not a whole
                    // number.
                    int levelNumber = Convert.ToInt32(levelText.GetComponent<TextMesh>().text);
                    // Example: firstLevel 20 and a label reading 3 give currentLevel 23.
                    PersistanceControl.control.currentLevel = firstLevel + levelNumber;
                    // A levelType outside 0 to 5 matches no branch, so the scene stays as it is.
                    if (levelType == 1)
                    {
                        PersistanceControl.control.currentOrange = levelNumber;
                        TouchEnded();
                    }
                    else if (levelType == 2)
                    {
                        PersistanceControl.control.currentBlue = levelNumber;
                        TouchEnded();
                    }
                    else if (levelType == 3)
                    {
                        // Types 3, 4 and 5 share one store item, and all three store the number in
                        // currentYellow.
                        if (StoreInventory.GetItemBalance("extralevels_id") > 0)
                        {
                            PersistanceControl.control.currentYellow = levelNumber;
                            TouchEnded();
                        }
                        else
                        {
                            try
                            {
                                // Exceptions from the purchase call are logged and dropped, so the
                                // click simply ends here.
                                StoreInventory.BuyItem("extralevels_id");
                            }

                            catch (Exception ex)
                            {
                                Debug.Log("SOOMLA/UNITY " + ex.Message);
                            }
                        }
                    }
                    else if (levelType == 4)
                    {
                        if (StoreInventory.GetItemBalance("extralevels_id") > 0)
                        {
                            PersistanceControl.control.currentYellow = levelNumber;
                            TouchEnded();
                        }
                        else
                        {
                            try
                            {
                                StoreInventory.BuyItem("extralevels_id");
                            }

                            catch (Exception ex)
                            {
                                Debug.Log("SOOMLA/UNITY " + ex.Message);
                            }
                        }
                    }
                    else if (levelType == 5)
                    {
                        if (StoreInventory.GetItemBalance("extralevels_id") > 0)
                        {
                            PersistanceControl.control.currentYellow = levelNumber;
                            TouchEnded();
                        }
                        else
                        {
                            try
                            {
                                StoreInventory.BuyItem("extralevels_id");
                            }
                            catch (Exception ex)
                            {
                                Debug.Log("SOOMLA/UNITY " + ex.Message);
                            }
                        }
                    }
                    else if (levelType == 0)
                    {
                        PersistanceControl.control.currentCustom = levelNumber;
                        TouchEnded();
                    }
                }
            }
        }

        /// <summary>
        /// Loads RaceScene only when locked is false; the level values were already written by
        /// Update.
        /// </summary>
        void TouchEnded()
        {
            if (!locked)
            {
                    Application.LoadLevel("RaceScene");
            }
        }

        void TouchCancelled()
        {
        }

    }
}
