/*
 * Wraps a JavaScript map module in a Blazor component that renders one div and does everything
 * else through JS interop. InitializeAsync must run first: it imports the module, fetches the
 * organisation, map info and roads, opens the map, and then draws hotspot and event markers
 * depending on its flags. Methods marked JSInvokable are the way back from the map, and each
 * forwards its arguments to a matching Func parameter set by the parent. Loaded data is kept in
 * public collections such as hotspots and eventsWithoutTranslations, which the Show and Spawn
 * methods read. eventsWithMarker records which events already have a marker so that each is drawn
 * once.
 */
using ZenvaVan.Frontend.Shared.Models;
using ZenvaVan.Frontend.Shared.Services.Interfaces;
using ZenvaVan.Shared;
using ZenvaVan.Shared.Models.API;
using ZenvaVan.Shared.Models.API.Responses;
using ZenvaVan.Shared.Models.Database;
using ZenvaVan.Shared.Models.Mappings;
using ZenvaVan.Shared.Models.Mappings.Flux;
using ZenvaVan.Shared.Translations;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using MudBlazor;
using System.Globalization;
using System.Net.Http.Json;
using System.Text.Json;
using System.Web;
using ZenvaVan.Frontend.Shared.Extensions;
using ZenvaVan.Shared.Extensions;
using ZalneVio.Shared.Extensions;
using Microsoft.Extensions.Localization;

namespace ZenvaVan.Frontend.Shared.Components
{
    public class SuperMap : ComponentBase
    {   
        /// <summary>
        /// Set only by InitializeAsync and null until then, so every method that calls into it
        /// without a check requires InitializeAsync to have completed; only setOnMobileAsync and
        /// setOnNonMobileAsync check for null.
        /// </summary>
        private IJSObjectReference module = default!;

        /// <summary>
        /// Null until the parent calls setOnMobileAsync or setOnNonMobileAsync; a value set before
        /// the module loads is applied at the end of InitializeAsync.
        /// </summary>
        private bool? isMobile;

        /// <summary>
        /// Updated by StartedMapDrag and StoppedMapDrag, which the map calls.
        /// </summary>
        private bool isDragging;

        /// <summary>
        /// Events that already have a marker; SetEventMarkerAsync skips an event whose EventID is
        /// here, and DeleteEventMarkerAsync removes it again.
        /// </summary>
        public HashSet<PlainEvent> eventsWithMarker { get; set; } = new();

        [Parameter]
		public Action<string>? ShowLocationErrorTextAction { get; set; }

		[Parameter]
		public Func<bool,bool>? IsInsideParkChangedAction { get; set; }

        [Parameter]
        public Func<Task>? ReloadBrowserInfoAction { get; set; }
        /// <summary>
        /// Called by the JS module when the browser is resized. The parent must bind
        /// ReloadBrowserInfoAction, because the null-forgiving call throws a NullReferenceException
        /// when it is unset; the same holds for every forwarding method below.
        /// </summary>
        [JSInvokable]
        public async Task HandleBrowserResizeAsync()
        {
            await ReloadBrowserInfoAction!();
        }

		[Parameter]
		public Func<Task>? MapLoadedAction { get; set; }
		/// <summary>
		/// Called by the map once it has loaded and forwarded to MapLoadedAction.
		/// </summary>
		[JSInvokable]
		public async Task MapLoadedAsync()
		{
			await MapLoadedAction!();
		}


		[Parameter]
		public Func<string, int,Task>? ShowMapInfoDrawerAction { get; set; }
        /// <summary>
        /// Forwards the clicked item's kind and ID so the parent can open its info drawer.
        /// </summary>
        [JSInvokable]
		public async Task ShowMapInfoDrawerAsync( string infoType, int ID)
		{
			await ShowMapInfoDrawerAction!(infoType,ID);
		}

		[Parameter]
		public Func<Task>? HideMapInfoDrawerAction { get; set; }
		[JSInvokable]
		public async Task HideMapInfoDrawerAsync()
		{
			await HideMapInfoDrawerAction!();
		}

		[Parameter]
        public Func<double, double, Task>? HandleNewHotspotAction { get; set; }
        /// <summary>
        /// Forwards the clicked map position for a new hotspot; coordinates arrive as double here,
        /// while the lot and road callbacks below take decimal.
        /// </summary>
        [JSInvokable]
        public async Task HandleNewHotspotAsync(double lat, double lng)
        {
            await HandleNewHotspotAction!(lat, lng);
        }

        [Parameter]
        public Func<int, Task>? HandleEditHotspotAction { get; set; }
        /// <summary>
        /// Edit and delete requests for hotspots and events carry only the ID; loading and removal
        /// are left to the parent's callback.
        /// </summary>
        [JSInvokable]
        public async Task HandleEditHotspotAsync(int hotspotID)
        {
            await HandleEditHotspotAction!(hotspotID);
        }

        [Parameter]
        public Func<int, Task>? HandleDeleteHotspotAction { get; set; }
        [JSInvokable]
        public async Task HandleDeleteHotspotAsync(int hotspotID)
        {
            await HandleDeleteHotspotAction!(hotspotID);
        }

        [Parameter]
        public Func<double, double, Task>? HandleNewEventAction { get; set; }
        [JSInvokable]
        public async Task HandleNewEventAsync(double lat, double lng)
        {
            await HandleNewEventAction!(lat, lng);
        }

        [Parameter]
        public Func<int, Task>? HandleEditEventAction { get; set; }
        [JSInvokable]
        public async Task HandleEditEventAsync(int eventID)
        {
            await HandleEditEventAction!(eventID);
        }

        [Parameter]
        public Func<int, Task>? HandleDeleteEventAction { get; set; }
        [JSInvokable]
        public async Task HandleDeleteEventAsync(int eventID)
        {
            await HandleDeleteEventAction!(eventID);
        }

        [Parameter] public Func<Task>? DrawingLotFinishedAction { get; set; }
        /// <summary>
        /// The lot callbacks report the steps of drawing a polygon: start point, each added point,
        /// finish and cancel. currentPolygon is not changed here; it changes only through
        /// AddPointToPolygonAndRedrawAsync and ClearAndRemoveCurrentPolygonAsync.
        /// </summary>
        [JSInvokable]
        public async Task DrawingLotFinishedAsync()
        {
            await DrawingLotFinishedAction!();
        }
        [Parameter] public Func<decimal, decimal, Task>? AddPointToDrawingLotAction { get; set; }
        [JSInvokable]
        public async Task AddPointToDrawingLotAsync(decimal lat, decimal lng)
        {
            await AddPointToDrawingLotAction!( lat, lng);
        }
        [Parameter] public Func<decimal, decimal, Task>? StartedDrawingLotAction { get; set; }
        [JSInvokable]
        public async Task StartedDrawingLotAsync(decimal lat, decimal lng)
        {
            await StartedDrawingLotAction!(lat, lng);
        }


        [Parameter] public Func<Task>? CanceledDrawingLotAction { get; set; }
        [JSInvokable]
        public async Task CanceledDrawingLotAsync()
        {
            await CanceledDrawingLotAction!();
        }
        [Parameter] public Func<decimal, decimal, Task>? DeleteLotAction { get; set; }
		/// <summary>
		/// Deleting and changing a lot identify it by a coordinate pair, not by an ID.
		/// </summary>
		[JSInvokable]
		public async Task DeleteLotAsync(decimal lat, decimal lng)
		{
			await DeleteLotAction!(lat, lng);
		}
		[Parameter] public Func<decimal, decimal, Task>? ChangeLotAction { get; set; }
		[JSInvokable]
		public async Task ChangeLotAsync(decimal lat, decimal lng)
		{
			await ChangeLotAction!(lat, lng);
		}

		[Parameter] public Func<Task>? DrawingCountryRoadFinishedAction { get; set; }
		/// <summary>
		/// Country road drawing follows the same start, add point, finish and cancel pattern as
		/// lots, with currentLine changed only by AddPointToLineAndRedrawAsync and
		/// ClearAndRemoveCurrentLineAsync.
		/// </summary>
		[JSInvokable]
		public async Task DrawingCountryRoadFinishedAsync()
		{
			await DrawingCountryRoadFinishedAction!();
		}

		[Parameter] public Func<decimal, decimal, Task>? AddPointToDrawingCountryRoadAction { get; set; }
		[JSInvokable]
		public async Task AddPointToDrawingCountryRoadAsync(decimal lat, decimal lng)
		{
			await AddPointToDrawingCountryRoadAction!(lat, lng);
		}

        [Parameter] public Func<decimal, decimal, int,Task>? SetRoadEndPointAsRoadAction { get; set; }
        /// <summary>
        /// Passes the ID of the road that an end point was attached to, together with the point's
        /// coordinates.
        /// </summary>
        [JSInvokable]
        public async Task SetRoadEndPointAsRoadAsync(decimal lat, decimal lng, int roadID)
        {
            await SetRoadEndPointAsRoadAction!(lat, lng, roadID);
        }

        [Parameter] public Func<decimal, decimal,int, Task>? StartedDrawingCountryRoadAttachedToOtherAction { get; set; }
        /// <summary>
        /// Variant of the start callback for a new road that begins on an existing road, whose ID
        /// is passed along.
        /// </summary>
        [JSInvokable]
        public async Task StartedDrawingCountryRoadAttachedToOtherAsync(decimal lat, decimal lng, int countryRoadID)
        {
            await StartedDrawingCountryRoadAttachedToOtherAction!(lat, lng,countryRoadID);
        }


        [Parameter] public Func<decimal, decimal, Task>? StartedDrawingCountryRoadAction { get; set; }
		[JSInvokable]
		public async Task StartedDrawingCountryRoadAsync(decimal lat, decimal lng)
		{
			await StartedDrawingCountryRoadAction!(lat, lng);
		}

		[Parameter] public Func<Task>? CanceledDrawingCountryRoadAction { get; set; }
		[JSInvokable]
		public async Task CanceledDrawingCountryRoadAsync()
		{
			await CanceledDrawingCountryRoadAction!();
		}
		/// <summary>
		/// Unlike lots, roads are deleted and changed by ID.
		/// </summary>
		[Parameter] public Func<int, Task>? DeleteCountryRoadAction { get; set; }
		[JSInvokable]
		public async Task DeleteCountryRoadAsync(int countryRoadID)
		{
			await DeleteCountryRoadAction!(countryRoadID);
		}
		[Parameter] public Func<int, Task>? ChangeCountryRoadAction { get; set; }
		[JSInvokable]
		public async Task ChangeCountryRoadAsync(int countryRoadID)
		{
			await ChangeCountryRoadAction!( countryRoadID);
		}

		/// <summary>
		/// Road IDs for the ends of the line being drawn; both are reset to null by
		/// ClearAndRemoveCurrentLineAsync.
		/// </summary>
		public int? startPointAttachedRoadID;

		public int? endPointAttachedRoadID;

		/// <summary>
		/// Filled by InitializeAsync from the map info and passed to openMap as JSON.
		/// </summary>
		public IEnumerable<PlainMapLocation> buildings { get; set; } = new List<PlainMapLocation>();
		/// <summary>
		/// Replaced in InitializeAsync by the roads from the flux service and passed to openMap as
		/// JSON.
		/// </summary>
		public IEnumerable<PlainCountryRoad> roads { get; set; } = new List<PlainCountryRoad>();

		public IEnumerable<PlainExceptionZone> exceptionZones { get; set; } = new List<PlainExceptionZone>();

		/// <summary>
		/// Translated hotspots loaded by LoadHotspotsAsync and drawn by
		/// SpawnAllHotSpotsWithInfoAsync; null until loaded.
		/// </summary>
		public IEnumerable<PlainHotspotExpanded>? hotspots;
        public IEnumerable<PlainHotspot>? grouplessHotspots { get; set; }
        public IEnumerable<PlainHotspotGroupExpanded>? hotspotGroups { get; set; }
        /// <summary>
        /// Untranslated groups whose Hotspots lists InitializeAsync merges with grouplessHotspots
        /// when drawing default-visible markers.
        /// </summary>
        public IEnumerable<PlainHotspotGroup>? hotspotGroupsWithoutTranslations{ get; set; }
		/// <summary>
		/// Ordered by start time in LoadEventsAsync; markers are drawn from
		/// eventsWithoutTranslations instead.
		/// </summary>
		public IEnumerable<PlainEventExpanded>? events { get; set; }
        public IEnumerable<PlainEvent>? eventsWithoutTranslations { get; set; }

        [Inject] private IJSRuntime JS { get; set; }= default!;

        [Inject] public IDialogService DialogService { get; set; } = default!;

        [Inject] public NavigationManager Navigation { get; set; } = default!;

        [Inject] public IUserSessionService sessionService { get; set; } = default!;

        /// <summary>
        /// Map height in svh units, written into the div's style.
        /// </summary>
        [Parameter] public int ViewPortHeight { get; set; } = 86;

        [Inject] public IAdministrationService administrationService { get; set; } = default!;

        private MapInfoResponse mapInfo = new();


        [Inject] public Blazored.LocalStorage.ILocalStorageService Storage { get; set; } = default!;

        [Inject] public IHotspotService hotspotService { get; set; } = default!;

        [Inject] public IEventService eventService { get; set; } = default!;

        [Inject] public ISnackbar toastService { get; set; } = default!;

        [Inject] public IStringLocalizer<AdministrativeTexts> _localizer { get; set; } = default!;

        [Inject] private IFluxService fluxService { get; set; } = default!;

        /// <summary>
        /// Replaced by InitializeAsync; zoom limits are read from it, and any zoom value of 0 or
        /// less falls back to a constant.
        /// </summary>
        public PlainOrganisation Org { get; set; } = new();
        public string error { get; set; } = string.Empty;

        /// <summary>
        /// Refreshed from the session's language each time SetEventMarkerAsync draws a new event,
        /// so that it can name the weekday.
        /// </summary>
        public CultureInfo currentCulture { get; set; } = CultureInfo.CurrentCulture;

        /// <summary>
        /// Points of the lot polygon being drawn; the whole list is sent to drawCurrentPolygon
        /// after every change.
        /// </summary>
        public List<PlainDbCoords> currentPolygon { get; set; } = new();

        public List<PlainDbCoords> currentLine { get; set; } = new();

        /// <summary>
        /// Renders only the container element, with no child content; with ViewPortHeight 86 the
        /// style is "height: 86svh;". Everything else is done through the module.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "id", "map");
            builder.AddAttribute(2, "Style", $"height: {ViewPortHeight}svh;");
            builder.CloseElement();
        }

        public async Task SetCenterAsync(GeolocationPosition latLng)
        {
            // Centres on a browser geolocation position.
            await module.InvokeVoidAsync("setCenter", latLng.Coords.Latitude, latLng.Coords.Longitude);
        }

        public async Task SetCenterAsync(PlainDbCoords latLng)
        {
            // Casts the decimal coordinates to double for the JS call.
            await module.InvokeVoidAsync("setCenter", (double)latLng.Latitude, (double)latLng.Longitude);
        }

        public async Task SetCenterAndZoomAsync((double, double) latLng, int zoom)
        {
            // Clamps the zoom to the organisation's range, using MIN_MIN_ZOOM and MAX_MAX_ZOOM
            // where the organisation's value is 0 or less; with MinimumZoom 10, MaximumZoom 16 and
            // zoom 18 the map gets 16. These fallbacks are different constants from the
            // DEFAULT_*_NEW_ORG ones that InitializeAsync passes to openMap.
            await module.InvokeVoidAsync("setCenterAndZoom", latLng.Item1, latLng.Item2, Math.Clamp(zoom, Org.MinimumZoom>0?Org.MinimumZoom:ApiSharedConstants.MIN_MIN_ZOOM, Org.MaximumZoom>0?Org.MaximumZoom:ApiSharedConstants.MAX_MAX_ZOOM));

        }
        public async Task SetCenterAndZoomAsync((decimal, decimal) latLng, int zoom)
        {
            // Converts the decimal coordinates and delegates, so the clamping lives in one place.
            await SetCenterAndZoomAsync(((double)latLng.Item1, (double)latLng.Item2), zoom);
        }
		public async Task SetCenterAndZoomInAsync((decimal, decimal) latLng)
		{
			// Requests zoom 18, which the clamp can lower, for example to 16 when that is the
			// organisation's maximum.
			await SetCenterAndZoomAsync( latLng, 18);
		}
		public async Task SetCenterAndZoomInAsync((double, double) latLng)
		{
			await SetCenterAndZoomAsync(latLng, 18);
		}

		/// <summary>
		/// Records the mode before the null check so that a call made before InitializeAsync is not
		/// lost; InitializeAsync applies it again at its end.
		/// </summary>
		public async Task setOnMobileAsync()
        {
            isMobile = true;
            if (module != null)
            {
                await module.InvokeVoidAsync("setOnMobile");
            }
        }
        public async Task setOnNonMobileAsync()
        {
            isMobile = false;
            if (module != null)
            {
                await module.InvokeVoidAsync("setNotOnMobile");
            }
        }
        public async Task SetMarkerAsync(MarkerPlaceArgs args)
        {
            // A plain marker with colour, name and text; unlike the hotspot and event markers, no
            // DotNetObjectReference is passed.
            await module.InvokeVoidAsync("drawMarker", args.Latitude, args.Longitude, args.Color, args.MarkerName, args.MarkerText);
        }

        public async Task SetSimpleHotspotMarkerAsync(MarkerWithInfoPlaceArgs args)
        {
            // Callers here fill the color argument with the hotspot's MarkerIconName. The object
            // reference lets the map call this component's JSInvokable methods.
            await module.InvokeVoidAsync("drawHotspotMarker", DotNetObjectReference.Create(this), args.Latitude, args.Longitude, args.color, args.markerID, args.markerName);
        }
        public async Task SetHotspotMarkerWithInfoAsync(MarkerWithInfoPlaceArgs args)
        {
            // Each day's opening times are translated with the localizer; when OpeningTimes is
            // null, every day is passed as null.
            await module.InvokeVoidAsync("drawMarkerWithInfo", DotNetObjectReference.Create(this),args.Latitude, args.Longitude, args.color, args.markerID, args.markerName,args.Description, args.OpeningTimes?.Monday.Translate(_localizer), args.OpeningTimes?.Tuesday.Translate(_localizer), args.OpeningTimes?.Wednesday.Translate(_localizer), args.OpeningTimes?.Thursday.Translate(_localizer), args.OpeningTimes?.Friday.Translate(_localizer), args.OpeningTimes?.Saturday.Translate(_localizer), args.OpeningTimes?.Sunday.Translate(_localizer));
        }

        /// <summary>
        /// spawnDefaultVisibleHotspots draws the hotspots flagged DefaultVisible.
        /// enableSpawnHotspots and enableSpawnEvents are passed to openMap, and they also load and
        /// draw every hotspot and today's events.
        /// </summary>
        public async Task InitializeAsync(bool spawnDefaultVisibleHotspots = true, bool enableSpawnHotspots = false, bool enableSpawnEvents = false)
        {
            // The labels are read before the try block so they are ready for openMap.
            string AddEventText = _localizer["CreateActivity"].ToString();
            string AddHotspotText = _localizer["CreateHotspot"].ToString();
            try
            {
                // Order matters: the module must be imported before any call into it, and Org,
                // mapInfo and roads feed openMap below.
                module = await JS.InvokeAsync<IJSObjectReference>("import",
                "./_content/ZenvaVan.Frontend.Shared/Components/SuperMap.js");
                Org = await administrationService.GetCurrentOrganisationInfoAsync();
                mapInfo = await hotspotService.GetMapInfoAsync();
                roads = await fluxService.GetCountryRoadsAsync();
            }
            catch (UnauthorizedRequestException)
            {
                // The session service handles the unauthenticated case; the method does not return
                // here, so the steps below still run.
                await sessionService.HandleUnauthenticatedRequestAsync();
            }
            catch (System.Net.Http.HttpRequestException)
            {
                // HTTP and JS interop failures force a full page reload and end initialization.
                Navigation.Refresh(true);
                return;
            }
            catch (Microsoft.JSInterop.JSException)
            {
                Navigation.Refresh(true);
                return;
            }

            buildings = mapInfo.MapLocations;
            exceptionZones = mapInfo.ExceptionZones;

            // Arguments are positional and must match the parameter order of the JS openMap
            // function. Zoom values of 0 or less fall back to the new-organisation defaults. The
            // centre is the organisation's CentreCoords when they are valid, and otherwise the
            // average point of the boundary coordinates.
            await module.InvokeVoidAsync("openMap",
                      (await sessionService.GetCurrentLanguageAsync()).TwoLetterISOLanguageName,
                      Org.MinimumZoom > 0 ? Org.MinimumZoom : ApiSharedConstants.DEFAULT_MIN_ZOOM_NEW_ORG, Org.MaximumZoom > 0 ? Org.MaximumZoom : ApiSharedConstants.DEFAULT_MAX_ZOOM_NEW_ORG, Org.DefaultZoom > 0 ? Org.DefaultZoom : ApiSharedConstants.DEFAULT_ZOOM_NEW_ORG,
                      string.Empty,
                      string.Empty,
                      ApiSharedConstants.GetHardcodedBackgroundTileUrl(),
                      ApiSharedConstants.GetHardcodedMapTileUrl(),
                      _localizer["SetAsStart"].ToString(),
                      _localizer["SetAsDestination"].ToString(),
                      DotNetObjectReference.Create(this),
                      JsonSerializer.Serialize(buildings),
                      JsonSerializer.Serialize(roads),
                      JsonSerializer.Serialize(mapInfo.LeafletBoundaryCoordinates),
                      false,
                      enableSpawnHotspots,
                      enableSpawnEvents,
                      false,
                      AddEventText,
                      AddHotspotText,
                      Org.Name,
                      JsonSerializer.Serialize(((Org.CentreCoords?.isValid() ?? false)) ? Org.CentreCoords : mapInfo.LeafletBoundaryCoordinates.AveragePoint()),
                      BlazorUtils.ToHex(BlazorUtils.CarColor),
                      BlazorUtils.ToHex(BlazorUtils.FootColor),
                      BlazorUtils.AlreadyTraveledColor.ToString(),
                      BlazorUtils.CarOptionColor.ToString(),
                      BlazorUtils.FootOptionColor.ToString(), false, false,
                      JsonSerializer.Serialize(exceptionZones),
                      string.Empty
            );
            // The image overlay is added only when a URL is set and both corner coordinates are
            // valid.
            if (!string.IsNullOrWhiteSpace(Org.MapImageUrl) && Org.MapImageBottomLeftCoords.isValid() && Org.MapImageTopRightCoords.isValid())
            {
                await module.InvokeVoidAsync("addImageOverlay", Org.MapImageUrl, Org.MapImageBottomLeftCoords, Org.MapImageTopRightCoords);
            }

            // Centring uses the same centre as openMap: the boundary's average point when the
            // organisation has no valid centre coordinates.
            await SetCenterAsync((Org.CentreCoords?.isValid() ?? false) ? Org.CentreCoords! : mapInfo.LeafletBoundaryCoordinates.AveragePoint());

            // Groupless hotspots and groups are fetched before drawing; an HTTP failure reloads
            // the page.
            try
            {
                grouplessHotspots = await hotspotService.GetHotspotsWithoutGroupAsync();
                hotspotGroupsWithoutTranslations = await hotspotService.GetHotspotGroupsAsync();
            }
            catch (System.Net.Http.HttpRequestException)
            {
                Navigation.Refresh(true);
                return;
            }

            try
            {
                // Today's events are requested for local midnight converted to UTC; in a UTC+2
                // zone this is 22:00 UTC of the previous day.
                await LoadHotspotGroupsAsync();
                eventsWithoutTranslations = await eventService.GetEventsByDateAsync(DateTime.Today.ToUniversalTime());
            }
            catch (System.Net.Http.HttpRequestException)
            {
                Navigation.Refresh(true);
                return;
            }
            if (spawnDefaultVisibleHotspots)
            {
                // Concat is lazy, so the combined sequence is enumerated only in the drawing loop
                // below.
                IEnumerable<PlainHotspot> defaultVisibleHotspots = grouplessHotspots;
                foreach (var item in hotspotGroupsWithoutTranslations)
                {
                    defaultVisibleHotspots = defaultVisibleHotspots.Concat(item.Hotspots);
                }
                foreach (var h in defaultVisibleHotspots)
                {
                    // Only hotspots that are both visible and default visible get a marker.
                    if (h.IsVisible && h.DefaultVisible)
                    {
                        MarkerWithInfoPlaceArgs args = new MarkerWithInfoPlaceArgs(h.Latitude, h.Longitude, h.MarkerIconName, h.HotspotID, h.Name, h.Description, h.OpeningTimes);
                        await SetSimpleHotspotMarkerAsync(args);

                    }
                }

            }

            try
            {
                // SpawnAllHotSpotsWithInfoAsync calls deleteAllMarkers before it draws every
                // loaded hotspot.
                if (enableSpawnHotspots)
                {
                    await LoadHotspotsAsync();
                    await SpawnAllHotSpotsWithInfoAsync();
                }

                if (enableSpawnEvents)
                {
                    // Loads both the translated and the untranslated events for today;
                    // ShowEventsAsync then draws the untranslated ones.
                    await LoadEventsAsync(DateTime.Today);
                    await ShowEventsAsync();
                }
            }
            catch (System.Net.Http.HttpRequestException)
            {
                Navigation.Refresh(true);
                return;
            }
            // A mobile mode set before the module existed is applied now; while isMobile is still
            // null, neither call is made.
            if (isMobile == true)
            {
                await setOnMobileAsync();
            }
            else if (isMobile == false)
            {
                await setOnNonMobileAsync();
            }

        }
        public async Task DeleteMarkerAsync(string markerID)
        {
            // The ID is the marker key; DeleteEventMarkerAsync passes "e42" for event 42.
            await module.InvokeVoidAsync("deleteMarker", markerID);
        }
    public async Task ShowDemoMessageAsync()
    {
            // Message box with a fixed title and localized text and button.
            await DialogService.ShowMessageBox("Demo", _localizer["IsDemoSoReceptionIsTakenAsCurrentLocation"], _localizer["Ok"]);
        }

        public async Task SetEventMarkerAsync(EventMarkerPlaceArgs args)
        {
            // The duplicate check compares EventID, so a different PlainEvent object with the same
            // ID still counts as already drawn.
            bool isNewEvent = true;
            foreach(PlainEvent item in eventsWithMarker)
            {
                if (item.EventID == args.Event.EventID)
                {
                    isNewEvent = false;
                    break;
                }
            }
            if (isNewEvent)
            {
                // The culture is fetched for each new event so that weekday names follow the
                // current language.
                currentCulture = await sessionService.GetCurrentLanguageAsync();

                string dayName = currentCulture.DateTimeFormat.GetDayName(args.Event.Date.DayOfWeek);

                // The date label depends on repetition. Daily events get the localized "Daily"
                // text, and weekly ones get "Each" followed by the day name. Any other event gets
                // the day name with its first letter in upper case and the date as dd/MM, such as
                // "Monday 05/03". The escaped slash keeps a literal "/" rather than the culture's
                // date separator.
                string dagDatum = "";
                if (args.Event.RepeatsDaily)
                {
                    dagDatum = _localizer["Daily"].ToString();
                }
                else if (args.Event.RepeatsWeekly)
                {
                    dagDatum = _localizer["Each"] + " " + dayName;
                }
                else
                {
                    dagDatum = dayName[0].ToString().ToUpper() + dayName.Substring(1) + " " + args.Event.Date.ToString("dd\\/MM");
                }

                // A missing start or end time becomes an empty string.
                var startTijd = args.Event.StartTimeUtc == null ? string.Empty : args.Event.StartTimeUtc.Value.FormatTimeSpan();
                var eindTijd = args.Event.EndTimeUtc == null ? string.Empty : args.Event.EndTimeUtc.Value.FormatTimeSpan();
                string iconName = args.Event.MarkerIconName;

                await module.InvokeVoidAsync(
                    "drawEventMarker",
                    DotNetObjectReference.Create(this),
                    args.Event.Latitude,
                    args.Event.Longitude,
                    iconName,
                    args.EventID,
                    args.Event.Name,
                    args.Event.Description,
                    startTijd,
                    eindTijd,
                    dagDatum,
                    _localizer["Description"].ToString(),
                    _localizer["SetAsDestination"].ToString()
                );

                // The event is added only after the JS call returns, so if the draw throws, the
                // event stays untracked and a later call tries again.
                eventsWithMarker.Add(args.Event);
            }
        }

        public async Task DeleteEventMarkerAsync(PlainEvent plannedEvent)
        {
            // Event markers are keyed as "e" followed by the ID; for example, EventID 42 gives
            // "e42".
            var eventKey = "e" + plannedEvent.EventID.ToString();
            await DeleteMarkerAsync(eventKey);
            // The loop breaks as soon as it removes an item, because going on to enumerate a
            // HashSet after removing from it throws.
            foreach(PlainEvent item in eventsWithMarker)
            {
                if (item.EventID == plannedEvent.EventID)
                {
                    eventsWithMarker.Remove(item);
                    break;
                }
            }
        }
        public async Task LoadHotspotsAsync()
        {
            try
            {
                // On UnauthorizedRequestException, hotspots keeps its previous value.
                hotspots = await hotspotService.GetHotspotsWithTranslationsAsync();
            }
            catch (UnauthorizedRequestException)
            {
                await sessionService.HandleUnauthenticatedRequestAsync();
            }
        }

        public async Task LoadHotspotGroupsAsync()
        {
            try
            {
                hotspotGroups = await hotspotService.GetHotspotGroupsWithTranslationsAsync();
            }
            catch (UnauthorizedRequestException)
            {
                await sessionService.HandleUnauthenticatedRequestAsync();
            }
        }
        public async Task LoadEventsAsync(DateTime date)
        {
            try
            {
                // Ordered by StartTimeUtc, so events without a start time come first.
                this.events = (await eventService.GetEventsByDateWithTranslationsAsync(date.ToUniversalTime())).OrderBy(e => e.StartTimeUtc);
                // ShowEventsAsync draws eventsWithoutTranslations, so it is loaded for the same date.
                await LoadEventsWithoutTranslationsAsync(date);
            }
            catch (UnauthorizedRequestException)
            {
                await sessionService.HandleUnauthenticatedRequestAsync();
            }
        }
        public async Task LoadEventsWithoutTranslationsAsync(DateTime date)
        {
            try
            {
                // The local date is converted to UTC, as in InitializeAsync.
                this.eventsWithoutTranslations = await eventService.GetEventsByDateAsync(date.ToUniversalTime());
            }
            catch (UnauthorizedRequestException)
            {
                await sessionService.HandleUnauthenticatedRequestAsync();
            }
        }
        public async Task DeleteAllMarkersAsync()
        {
            await module.InvokeVoidAsync("deleteAllMarkers");
        }
        /// <summary>
        /// Clears the event markers, leaving the hotspot markers, and empties the tracking set so
        /// that SetEventMarkerAsync redraws each event.
        /// </summary>
        public async Task ShowEventsAsync()
        {
            // Iterates over a copy because DeleteEventMarkerAsync removes from eventsWithMarker.
            foreach (var shown in eventsWithMarker.ToList()) await DeleteEventMarkerAsync(shown);
            foreach (var plannedEvent in eventsWithoutTranslations)
            {
                Console.WriteLine("Ik plaats de marker voor " + plannedEvent.Name);
                // The event ID is passed both on its own and inside the event.
                EventMarkerPlaceArgs args = new EventMarkerPlaceArgs(plannedEvent.EventID, plannedEvent);
                await SetEventMarkerAsync(args);
            }
        }

        public async Task SpawnAllHotSpotsWithInfoAsync()
        {
            await DeleteAllMarkersAsync();
            // hotspots must first be set by LoadHotspotsAsync, because a null collection throws
            // here. Marker names and descriptions use the DutchText of the translations.
            foreach (var h in hotspots)
            {
                MarkerWithInfoPlaceArgs args = new MarkerWithInfoPlaceArgs(h.Latitude, h.Longitude, h.MarkerIconName,h.HotspotID, h.NameTranslation.DutchText, h.DescriptionTranslation.DutchText, h.OpeningTimes);
                await SetSimpleHotspotMarkerAsync(args);
            }
        }

        [JSInvokable]
        public void StoppedMapDrag()
        {
            isDragging = false;
        }
        [JSInvokable]
        public void StartedMapDrag()
        {
            isDragging = true;
        }

        public async Task ClearAndRemoveCurrentPolygonAsync()
        {
            // Replaces the list rather than clearing it, then sends the empty list to
            // drawCurrentPolygon.
            currentPolygon = new();
            await drawCurrentPolygonAsync();
        }
        public async Task AddPointToPolygonAndRedrawAsync(decimal lat, decimal lng)
        {
            // Each point is appended and the whole polygon is sent again, so drawing n points
            // makes n calls with growing lists.
            currentPolygon.Add(new() { Latitude = lat, Longitude = lng });
            await drawCurrentPolygonAsync();
        }
        private async Task drawCurrentPolygonAsync()
        {
            await module.InvokeVoidAsync("drawCurrentPolygon", currentPolygon);
        }

        public async Task ClearAndRemoveCurrentLineAsync()
        {
            // Clearing the line also drops both attached road IDs.
            currentLine = new();
			startPointAttachedRoadID = null;
			endPointAttachedRoadID = null;
			await drawCurrentLineAsync();
        }
        public async Task AddPointToLineAndRedrawAsync(decimal lat, decimal lng)
        {
            currentLine.Add(new() { Latitude = lat, Longitude = lng });
            await drawCurrentLineAsync();
        }
        private async Task drawCurrentLineAsync()
        {
            await module.InvokeVoidAsync("drawCurrentLine", currentLine);
        }
        private bool UseHeadingInsteadOfDrivingDirection = false;
		public async Task DestroyAntPathAsync()
		{
			// Forwards to destroyAntPath in the module.
			await module.InvokeVoidAsync("destroyAntPath");
		}
	}
}
