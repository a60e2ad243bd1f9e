/*
 * Shared state of the partial class: position lists, loaded INI settings and a blip-display flag.
 */
using System.Collections.Generic;
using GTA;
using GTA.Math;

namespace RobbableStores
{
    public partial class RobbableStores
    {
        List<Vector3> Store_Locations;
        List<Vector3> YellowJacket_Location;
        ScriptSettings KeysData;
        bool ShowBlips;
    }
}
