/*
 * Drives the script through the stub host: each test clears the shared blip list and the settings
 * file, writes an INI if needed, constructs the script and checks the markers left on the map.
 * With blips shown, a load gives 22 store markers plus one bar marker, 23 in all.
 */
using System.IO;
using System.Linq;
using GTA;
using GTA.Math;
using Xunit;

public class RobbableStoresTests
{
    const string ShowBlipsOn = "[settings]\nShowBlips = true\n";
    static readonly Vector3 FirstStore = new Vector3(1735.83f, 6419.51f, 35.0373f);

    /// <summary>
    /// xUnit builds a new instance for each test, so this reset runs before every one; World's blip
    /// list is static and would otherwise carry markers over.
    /// </summary>
    public RobbableStoresTests()
    {
        foreach (Blip blip in World.GetActiveBlips()) blip.Remove();
        Directory.CreateDirectory("scripts");
        File.Delete("scripts/RobbableStores.ini");
    }

    static void Load(string ini)
    {
        // Null leaves the file deleted, so the script runs on its defaults.
        if (ini != null) File.WriteAllText("scripts/RobbableStores.ini", ini);
        new RobbableStores.RobbableStores();
    }

    [Fact]
    public void ShowBlipsTruePutsGreenStoreMarkerAtEachStoreSpot()
    {
        Load(ShowBlipsOn);
        Blip[] stores = World.GetActiveBlips().Where(b => b.Sprite == BlipSprite.Store).ToArray();
        Assert.Equal(22, stores.Length);
        // Distinct positions rule out two markers stacked on one spot.
        Assert.Equal(22, stores.Select(b => b.Position).Distinct().Count());
        Assert.Contains(stores, b => b.Position == FirstStore);
        Assert.All(stores, b => Assert.True(b.Color == BlipColor.Green && b.IsShortRange && b.Name == "24/7 Store"));
    }

    [Fact]
    public void MissingSettingsFileGivesOnlyTheYellowJacketBarMarker()
    {
        Load(null);
        Blip bar = Assert.Single(World.GetActiveBlips());
        Assert.True(bar.Sprite == BlipSprite.Bar && bar.Color == BlipColor.Yellow && bar.IsShortRange && bar.Name == "Yellow Jacket");
        Assert.True(bar.Position == new Vector3(1986.124f, 3053.8748f, 47.21517f));
    }

    [Fact]
    public void ReloadDoesNotDoubleMarkers()
    {
        Load(ShowBlipsOn);
        Load(ShowBlipsOn);
        // 22 stores plus the bar: the second construction must replace the markers, not add to
        // them.
        Assert.Equal(23, World.GetActiveBlips().Length);
    }

    [Fact]
    public void OnlyMarkersExactlyOnAListedSpotAreReplaced()
    {
        Blip left = World.CreateBlip(FirstStore);
        // Only 0.01 higher, so the stub's exact component comparison treats it as another spot and
        // it must survive.
        Blip nearby = World.CreateBlip(new Vector3(FirstStore.X, FirstStore.Y, FirstStore.Z + 0.01f));
        Load(ShowBlipsOn);
        Blip[] blips = World.GetActiveBlips();
        Assert.DoesNotContain(left, blips);
        Assert.Contains(nearby, blips);
        Assert.Single(blips, b => b.Position == FirstStore);
    }
}
