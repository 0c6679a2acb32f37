/*
 * Declares the asynchronous event operations: reads by ID, of all events and by date, each in a
 * plain and a with-translations variant, plus create, update, delete and photo upload.
 */
using ZenvaVan.Shared.Models.API.Requests;
using ZenvaVan.Shared.Models.Mappings;
using Microsoft.AspNetCore.Components.Forms;

namespace ZenvaVan.Frontend.Shared.Services.Interfaces
{
    public interface IEventService
    {
        Task<PlainEvent> GetEventAsync(int eventID);
        Task<PlainEventExpanded> GetEventWithTranslationsAsync(int eventID);
        Task<IEnumerable<PlainEvent>> GetEventsAsync();
        Task<IEnumerable<PlainEventExpanded>> GetEventsWithTranslationsAsync();
        Task<IEnumerable<PlainEvent>> GetEventsByDateAsync(DateTime date);
        Task<IEnumerable<PlainEventExpanded>> GetEventsByDateWithTranslationsAsync(DateTime date);

        Task DeleteEventAsync(int eventID);
        Task CreateEventAsync(CreateEventRequest model);
        /// <summary>
        /// CreateEventAsync returns nothing, so this lookup by event name is the only member here
        /// whose result is an int identifier.
        /// </summary>
        Task<int> GetMostRecentEventIDAsync(string eventName);

        Task UploadEventPhotoAsync(int eventID, IBrowserFile picture);
        Task UpdateEventAsync(UpdateEventRequest model);
    }
}
