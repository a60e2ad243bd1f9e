/*
 * Sets up a game script that marks robbable 24/7 stores and one Yellow Jacket bar on the map. It
 * fills two coordinate lists and reads the ShowBlips setting from an ini file. It then deletes any
 * active map blip sitting exactly on one of those coordinates, so running the script again does
 * not leave stacked duplicates. Finally it creates fresh blips: store blips only when the setting
 * allows, and the Yellow Jacket blip every time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GTA;
using GTA.Math;
using System.Windows.Forms;
using GTA.Native;

namespace RobbableStores
{
    public partial class RobbableStores : Script
    {
        /// <summary>
        /// The order matters: both lists must be filled before the cleanup loops, because removal
        /// compares blips against them, and the setting must be read before store blips are
        /// created.
        /// </summary>
        public RobbableStores()
        {
            Store_Locations = new List<Vector3>();
            YellowJacket_Location = new List<Vector3>();

            Store_Locations.Add(new Vector3(1735.83f, 6419.51f, 35.0373f));
            Store_Locations.Add(new Vector3(1960.42f, 3748.89f, 32.3438f));
            Store_Locations.Add(new Vector3(2682.55f, 3282.32f, 55.24f));
            Store_Locations.Add(new Vector3(1700.17f, 4927.65f, 46.93f));
            Store_Locations.Add(new Vector3(-2974.73f, 390.8f, 22.5f));
            Store_Locations.Add(new Vector3(1138.54f, -951.4f, 50.16f));
            Store_Locations.Add(new Vector3(29.15f, -1344.53f, 36.23f));
            Store_Locations.Add(new Vector3(-1224.34f, -905.99f, 19.47f));
            Store_Locations.Add(new Vector3(1394.1692f, 3599.86f, 34.0121f));
            Store_Locations.Add(new Vector3(-3038.9082f, 589.5187f, 6.9048f));
            Store_Locations.Add(new Vector3(-3240.317f, 1004.4334f, 11.8307f));
            Store_Locations.Add(new Vector3(544.2802f, 2672.8113f, 41.1566f));
            Store_Locations.Add(new Vector3(2559.247f, 385.5266f, 107.623f));
            Store_Locations.Add(new Vector3(376.6533f, 323.6471f, 102.5664f));
            Store_Locations.Add(new Vector3(1166.392f, 2703.5042f, 37.1573f));
            Store_Locations.Add(new Vector3(-2973.2617f, 390.8184f, 14.0433f));
            Store_Locations.Add(new Vector3(-1491.0565f, -383.5728f, 39.1706f));
            Store_Locations.Add(new Vector3(1698.8085f, 4929.1978f, 41.0783f));
            Store_Locations.Add(new Vector3(-711.721f, -916.6965f, 18.2145f));
            Store_Locations.Add(new Vector3(-53.124f, -1756.4054f, 28.421f));
            Store_Locations.Add(new Vector3(1159.5421f, -326.6986f, 67.923f));
            Store_Locations.Add(new Vector3(-1822.2866f, 788.006f, 137.1859f));

            YellowJacket_Location.Add(new Vector3(1986.124f, 3053.8748f, 47.21517f));

            // The path is relative to the game folder, and ShowBlips defaults to false if the key
            // is missing.
            KeysData = GTA.ScriptSettings.Load("scripts//RobbableStores.ini");
            ShowBlips = KeysData.GetValue<bool>("settings", "ShowBlips", false);

            // The active blips are fetched once and that snapshot serves both cleanup passes.
            // Matching uses exact Vector3 equality, so a blip that is only near a listed spot is
            // kept. With 22 stores and, say, 10 active blips, this pass makes 220 comparisons.
            Blip[] AllBlips = World.GetActiveBlips();
            if (AllBlips.Count() > 0)
            {
                for (int i = 0; i < AllBlips.Count(); i++)
                {
                    for (int j = 0; j < Store_Locations.Count; j++)
                    {
                        if (AllBlips[i].Position == Store_Locations[j])
                        {
                            AllBlips[i].Remove();
                        }
                    }
                }
            }

            // This pass does the same cleanup against the Yellow Jacket coordinates.
            if (AllBlips.Count() > 0)
            {
                for (int i = 0; i < AllBlips.Count(); i++)
                {
                    for (int j = 0; j < YellowJacket_Location.Count; j++)
                    {
                        if (AllBlips[i].Position == YellowJacket_Location[j])
                        {
                            AllBlips[i].Remove();
                        }
                    }
                }
            }

            // Store blips are short-range, so they show on the minimap only when the player is
            // nearby.
            if (ShowBlips == true)
            {
                for (int i = 0; i < Store_Locations.Count; i++)
                {
                    Blip StoreBlip = World.CreateBlip(Store_Locations[i]);
                    StoreBlip.Sprite = BlipSprite.Store;
                    StoreBlip.Color = BlipColor.Green;
                    StoreBlip.IsShortRange = true;
                    StoreBlip.Name = "24/7 Store";
                }
            }

            // The Yellow Jacket blip is created whatever ShowBlips is set to.
            for (int i = 0; i < YellowJacket_Location.Count; i++)
            {
                Blip YellowJacketBlip = World.CreateBlip(YellowJacket_Location[i]);
                YellowJacketBlip.Sprite = BlipSprite.Bar;
                YellowJacketBlip.Color = BlipColor.Yellow;
                YellowJacketBlip.IsShortRange = true;
                YellowJacketBlip.Name = "Yellow Jacket";
            }
        }
    }
}
