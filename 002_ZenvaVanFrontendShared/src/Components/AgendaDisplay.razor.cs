/*
 * A Blazor component that shows a date picker and, below it, the visible events for the chosen
 * day, sorted by start time. On initialization it loads today's events through the event service,
 * then sets the padding style. A date chosen in the picker triggers a reload. While a load runs,
 * the busy flag makes rendering output nothing. Each event is drawn as an EventGuestPanelItem, and
 * the marker, centering and close callbacks are passed through unchanged from this component's
 * parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;
using ZenvaVan.Shared.Models.Mappings;
using ZenvaVan.Shared.Translations;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Localization;
using MudBlazor;
using Newtonsoft.Json;
using System.Web;
using System.Collections;
using ZenvaVan.Shared.Models;

namespace ZenvaVan.Frontend.Shared.Components
{
    public class AgendaDisplay : ComponentBase
    {
        [Inject] public ISnackbar toastService { get; set; }

        [Inject] public Services.Interfaces.IEventService eventService { get; set; }
        [Inject] public IStringLocalizer<AdministrativeTexts> _localizer { get; set; }

        [Parameter] public EventCallback<EventMarkerPlaceArgs> ShowMarker { get; set; }
        [Parameter] public EventCallback<PlainEvent> DeleteMarker { get; set; }

        [Parameter] public bool IsMobile { get; set; }

        [Parameter] public EventCallback<(decimal Lat, decimal Lng)> CenterOnEvent { get; set; }

        [Parameter] public EventCallback CloseMobileAgenda { get; set; }
        [Parameter] public PlainEvent CurrentlyVisibleEvent { get; set; }

        /// <summary>
        /// Starts at today. It becomes null when the picker is cleared, and that case triggers no
        /// reload.
        /// </summary>
        private DateTime? _date = DateTime.Today;

        /// <summary>
        /// While true, BuildRenderTree emits nothing, so the picker and list disappear during a
        /// load.
        /// </summary>
        private bool _isBusy { get; set; }

        /// <summary>
        /// Holds a deferred Where/OrderBy query over the last response, so the filtering and
        /// sorting run again each time rendering enumerates it.
        /// </summary>
        private IEnumerable<PlainEvent> events { get; set; }

        private string agendaStyling = string.Empty;

        protected override async Task OnInitializedAsync()
        {
            _isBusy = true;

            await LoadEventsAsync(DateTime.Today);

            _isBusy = false;

            // Mobile layouts get 120px of bottom padding instead of 25px.
            var padding = IsMobile ? "padding-bottom: 120px;" : "padding-bottom: 25px;";

            agendaStyling = "min-height: 50px; " + padding;
        }

        private async Task LoadEventsAsync(DateTime date)
        {
            Console.WriteLine("Loading events");
            _isBusy = true;

            try
            {
                // Converts from local time. For example, DateTime.Today at UTC+2 is sent as 22:00
                // UTC on the previous day.
                var response = await eventService.GetEventsByDateAsync(date.ToUniversalTime());
                
                events = response
                    .Where(e => e.IsVisible)
                    .OrderBy(e => e.StartTimeUtc);

                StateHasChanged();
            }
            catch
            {
                toastService.Add("Er ging iets mis met het laden van de activiteiten...", Severity.Warning);
            }

            // Cleared on both the success and failure paths, so the UI always reappears after a
            // load attempt.
            _isBusy = false;
            StateHasChanged();
        }

        private async Task OnDateChangeAsync(DateTime? date)
        {
            _date = date;

            // Clearing the picker only stores null and keeps the current events.
            if (date.HasValue)
            {
                await LoadEventsAsync(date.Value);
            }
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Returning early renders an empty tree until the busy flag is cleared and
            // StateHasChanged runs.
            if (_isBusy)
            {
                return;
            }

            // Sequence numbers are fixed literals so the renderer can match frames between
            // renders.
            builder.OpenComponent<MudDatePicker>(0);
            builder.AddComponentParameter(1, "Class", "ml-5 mr-5 mt-5 pb-10");
            builder.AddComponentParameter(2, "Label", (string)_localizer["SelectDate"]);
            builder.AddComponentParameter(3, "Date", _date);
            builder.AddComponentParameter(4, "DateChanged", EventCallback.Factory.Create<DateTime?>(this, OnDateChangeAsync));
            builder.AddComponentParameter(5, "Style", "max-width: 250px");
            builder.CloseComponent();

            builder.AddMarkupContent(6, "\n    ");

            builder.OpenComponent<MudPaper>(7);
            builder.AddComponentParameter(8, "Style", agendaStyling);
            builder.AddComponentParameter(9, "Elevation", 0);
            builder.AddComponentParameter(10, "Class", "ml-2");
            builder.AddAttribute(11, "ChildContent", (RenderFragment)(paperBuilder =>
            {
                // A null result (no load has succeeded yet) and an empty day both fall through to
                // the localized no-activities message.
                if (events != null && events.Any())
                {
                    foreach (var agendaEvent in events)
                    {
                        paperBuilder.OpenComponent<EventGuestPanelItem>(12);
                        paperBuilder.AddComponentParameter(13, "_event", agendaEvent);
                        paperBuilder.AddComponentParameter(14, "CurrentlyVisibleEvent", CurrentlyVisibleEvent);
                        // Each parent callback is rewrapped with this component as receiver, so
                        // when a child invokes it, the parent's handler runs.
                        paperBuilder.AddComponentParameter(15, "ShowMarker", EventCallback.Factory.Create<EventMarkerPlaceArgs>(this, ShowMarker));
                        paperBuilder.AddComponentParameter(16, "DeleteMarker", EventCallback.Factory.Create<PlainEvent>(this, DeleteMarker));
                        paperBuilder.AddComponentParameter(17, "IsMobile", IsMobile);
                        paperBuilder.AddComponentParameter(18, "CenterOnEvent", EventCallback.Factory.Create<(decimal Lat, decimal Lng)>(this, CenterOnEvent));
                        paperBuilder.AddComponentParameter(19, "CloseMobileAgenda", EventCallback.Factory.Create(this, CloseMobileAgenda));
                        paperBuilder.CloseComponent();
                    }
                }
                else
                {
                    paperBuilder.OpenComponent<MudText>(20);
                    paperBuilder.AddComponentParameter(21, "Align", Align.Center);
                    paperBuilder.AddAttribute(22, "ChildContent", (RenderFragment)(textBuilder =>
                    {
                        textBuilder.AddContent(23, (string)_localizer["NoActivities"]);
                    }));
                    paperBuilder.CloseComponent();
                }
            }));
            builder.CloseComponent();
        }
    }
}
