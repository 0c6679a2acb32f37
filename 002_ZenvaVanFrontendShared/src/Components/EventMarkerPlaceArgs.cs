/*
 * Bundles an event ID, a marker colour and the event itself into one settable argument object.
 */
using ZenvaVan.Shared.Models.Mappings;

namespace ZenvaVan.Frontend.Shared.Components;

public class EventMarkerPlaceArgs
{
    public int EventID { get; set; }

    public string Color { get; set; } = "red";

    public PlainEvent Event { get; set; }
    
    public EventMarkerPlaceArgs() { }
    
    /// <summary>
    /// Color is not set here, so it keeps its red default.
    /// </summary>
    public EventMarkerPlaceArgs(int eventID, PlainEvent plannedEvent)
    {
        EventID = eventID;
        Event = plannedEvent;
    }
}
