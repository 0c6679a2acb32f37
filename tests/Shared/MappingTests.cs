/*
 * Builds one AutoMapper configuration from MappingProfile, shared by all tests. Hand-built
 * entities are mapped into their plain DTOs, and the tests check copied fields, values computed
 * during mapping, and nested objects. Picture keys become full URLs under a single storage base,
 * and date-times become times of day. Translations stay whole in the Expanded variants, while Name
 * is left null in the plain ones. Lot and road change requests are mapped together with the
 * location or road attached to them.
 */
using AutoMapper;
using ZenvaVan.Shared.Models.Database;
using ZenvaVan.Shared.Models.Mappings;
using ZenvaVan.Shared.Models.Mappings.Flux;

namespace ZenvaVan.Tests.Shared;

// MappingProfile turns entities into their DTOs. Members no map fills (Description,
// PrimaryLanguageName, the button texts) are the API's business and are not checked.
public class MappingTests
{
    /// <summary>
    /// Static, so the configuration is built once and reused by every test.
    /// </summary>
    static readonly IMapper Mapper = new MapperConfiguration(c => c.AddProfile<MappingProfile>()).CreateMapper();
    /// <summary>
    /// Only the Dutch and English texts are filled; the other three languages are null.
    /// </summary>
    static readonly Translation Name = new("NaamNL", "NameEN", null, null, null);
    /// <summary>
    /// A method rather than a field, so each caller gets its own four-corner list.
    /// </summary>
    static List<DbCoords> Square() => [new(52m, 5m), new(52m, 5.01m), new(52.01m, 5.01m), new(52.01m, 5m)];

    [Fact]
    public void EventsHotspotsAndGroups_MapTimesPicturesTranslationsAndOpeningTimes()
    {
        var ev = new Event { EventID = 4, Latitude = 52.1m, NameTranslation = Name, PictureKey = "pic.jpg", StartingTimeUtc = new DateTime(2024, 6, 3, 9, 30, 0, DateTimeKind.Utc), Date = new DateTime(2024, 6, 3, 0, 0, 0, DateTimeKind.Utc) };
        var plainEvent = Mapper.Map<PlainEvent>(ev);
        // A StartingTimeUtc of 09:30 on the event's day comes out as StartTimeUtc 09:30. With no
        // end set, EndTimeUtc is null, and pic.jpg is prefixed with the storage base.
        Assert.Equal((4, 52.1m, (TimeSpan?)new TimeSpan(9, 30, 0), (TimeSpan?)null, "https://media-storage.example/pic.jpg", (string)null),
            (plainEvent.EventID, plainEvent.Latitude, plainEvent.StartTimeUtc, plainEvent.EndTimeUtc, plainEvent.PictureUrl, plainEvent.Name));
        var expandedEvent = Mapper.Map<PlainEventExpanded>(ev);
        // The expanded DTO carries the whole translation and the date with a zero time part.
        Assert.Equal(("NameEN", new DateTime(2024, 6, 3)), (expandedEvent.NameTranslation.EnglishText, expandedEvent.Date));

        var group = new HotspotGroup { HotspotGroupID = 2, NameTranslation = Name, MarkerIconName = "tent", Order = 1 };
        var hotspot = new Hotspot { HotspotID = 11, HotspotGroupID = 2, HotspotGroup = group, NameTranslation = Name, PictureKey = "h.png", HasOpeningTimes = true,
            OpeningTimes = new OpeningTimes { Monday = new OpeningTime(TimeSpan.FromHours(8), TimeSpan.FromHours(17), false) } };
        // Hotspot and group refer to each other, so the expanded group can list the hotspot and
        // the hotspot can reach the group's marker.
        group.Hotspots = [hotspot];
        var plainHotspot = Mapper.Map<PlainHotspot>(hotspot);
        // Monday's 17:00 end survives as EndTimeUtc, and the marker icon name is read through the
        // linked group.
        Assert.Equal((11, "https://media-storage.example/h.png", "tent", (TimeSpan?)TimeSpan.FromHours(17)),
            (plainHotspot.HotspotID, plainHotspot.PictureUrl, plainHotspot.HotspotGroup.MarkerIconName, plainHotspot.OpeningTimes.Monday.EndTimeUtc));
        Assert.Null(plainHotspot.Name);
        Assert.Equal("NaamNL", Mapper.Map<PlainHotspotExpanded>(hotspot).NameTranslation.DutchText);

        var plainGroup = Mapper.Map<PlainHotspotGroup>(group);
        Assert.Equal((2, 1, (string)null), (plainGroup.HotspotGroupID, plainGroup.Order, plainGroup.Name));
        var expandedGroup = Mapper.Map<PlainHotspotGroupExpanded>(group);
        Assert.Equal((11, "NaamNL"), (expandedGroup.Hotspots.Single().HotspotID, expandedGroup.NameTranslation.DutchText));
        Assert.Equal("NameEN", Mapper.Map<PlainTranslation>(Name).EnglishText);
    }

    [Fact]
    public void Organisations_MapUrlsCoordinatesAndTheEvtaraFlag()
    {
        var org = new Organisation { OrganisationID = 7, PictureKey = "logo.png", CentreCoords = new DbCoords(52.1m, 5.2m), UseCustomMapInsteadOfEvtara = true };
        var plain = Mapper.Map<PlainOrganisation>(org);
        // With no MapImagePictureKey, the map URL is an empty string rather than a bare base.
        // UseCustomMapInsteadOfEvtara set to true comes out as EvtaraEnabled true.
        Assert.Equal((7, "https://media-storage.example/logo.png", "", 52.1m, 5.2m, true),
            (plain.OrganisationID, plain.PictureUrl, plain.MapImageUrl, plain.CentreCoords.Latitude, plain.CentreCoords.Longitude, plain.EvtaraEnabled));
        org.MapImagePictureKey = "map.png";
        // Once a key is set, the map URL is built the same way as the picture URL.
        Assert.Equal("https://media-storage.example/map.png", Mapper.Map<PlainOrganisation>(org).MapImageUrl);
    }

    [Fact]
    public void LotAndCountryRoadRequests_MapWithTheirLocationsAndRoads()
    {
        var location = new MapLocation(7, "Kavel 9", new DbCoords(52.005m, 5.005m), Square()) { MapLocationID = 9 };
        var plainLocation = Mapper.Map<PlainMapLocation>(location);
        // GetID joins building_ with the MapLocationID, giving building_9. The four vertices of
        // the square are copied through.
        Assert.Equal(("Kavel 9", "building_9", 52.005m, 4), (plainLocation.Name, plainLocation.GetID(), plainLocation.MarkerLocation.Latitude, plainLocation.Vertices.Count()));
        var changeLot = Mapper.Map<PlainChangeLot>(new ChangeLot("Kavel 10", 9, "u") { MapLocation = location });
        // The change request's name lands in NewName, and the attached location keeps its ID 9.
        Assert.Equal(("Kavel 10", 9), (changeLot.NewName, changeLot.MapLocation.MapLocationID));
        Assert.Equal(9, Mapper.Map<PlainDeleteLot>(new DeleteLot(9, "u") { MapLocation = location }).MapLocation.MapLocationID);
        var newLot = Mapper.Map<PlainNewLot>(new NewLot(7, "Kavel 11", new DbCoords(52.005m, 5.005m), Square(), "u"));
        Assert.Equal(("Kavel 11", "u", 5.005m, 4), (newLot.Name, newLot.UserID, newLot.MarkerLocation.Longitude, newLot.Vertices.Count()));

        var road = new CountryRoad("Weg", 30, false, Square(), "asfalt", 7, true) { CountryRoadID = 3 };
        var plainRoad = Mapper.Map<PlainCountryRoad>(road);
        Assert.Equal(("Weg", 30, "asfalt", true, 4), (plainRoad.Name, plainRoad.MaxSpeed, plainRoad.Surface, plainRoad.CarsAllowed, plainRoad.Vertices.Count()));
        var change = Mapper.Map<PlainChangeCountryRoad>(new ChangeCountryRoad("Weg2", null, true, "grind", 3, "u", true, false) { CountryRoad = road });
        // Only the mapped values are checked; the test expects both IsOneWay and FlipRoadDirection
        // to come out true from this request.
        Assert.Equal(("Weg2", true, true, 3), (change.Name, change.IsOneWay, change.FlipRoadDirection, change.CountryRoad.CountryRoadID));
        Assert.Equal(3, Mapper.Map<PlainDeleteCountryRoad>(new DeleteCountryRoad(3, "u") { CountryRoad = road }).CountryRoad.CountryRoadID);
        var newRoad = Mapper.Map<PlainNewCountryRoad>(new NewCountryRoad("Pad", 15, true, Square(), "zand", 7, "u", 3, null, false));
        Assert.Equal(("Pad", 15, "zand", 4), (newRoad.Name, newRoad.MaxSpeed, newRoad.Surface, newRoad.Vertices.Count()));
    }
}
