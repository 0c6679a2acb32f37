/*
 * Registers the AutoMapper maps that turn database entities into the Plain* types. The constructor
 * first calls InitializeFlux for the lot, road and map location maps, then adds maps for
 * coordinates, events, hotspots, groups, organisations, users, translations and exception zones.
 * Most maps copy members whose names match. A few add rules: they cut time stamps down to times of
 * day, build picture URLs from storage keys, rename a flag, or leave a name unset.
 */
using AutoMapper;
using ZenvaVan.Shared.Models.Database;
using ZenvaVan.Shared.Models.Mappings.Flux;

namespace ZenvaVan.Shared.Models.Mappings
{
    public class MappingProfile : Profile
    {
        /// <summary>
        /// These maps add no member rules, so each target gets only the members whose names match
        /// its source.
        /// </summary>
        public void InitializeFlux()
        {
            CreateMap<ChangeLot, PlainChangeLot>();
            CreateMap<DeleteLot, PlainDeleteLot>();
            CreateMap<MapLocation, PlainMapLocation>();
            CreateMap<NewLot, PlainNewLot>();
            CreateMap<ChangeCountryRoad, PlainChangeCountryRoad>();
            CreateMap<DeleteCountryRoad, PlainDeleteCountryRoad>();
            CreateMap<CountryRoad, PlainCountryRoad>();
            CreateMap<NewCountryRoad, PlainNewCountryRoad>();
        }
        public MappingProfile()
        {
            InitializeFlux();
            CreateMap<DbCoords, PlainDbCoords>();
            // Only the time of day of each nullable UTC stamp is kept, so 14:30 on any date maps
            // to 14:30, and null stays null. Name is ignored, so a mapped PlainEvent has a null
            // Name until something sets it.
            CreateMap<Event, PlainEvent>()
                .ForMember(e => e.StartTimeUtc, opt => opt.MapFrom(e => e.StartingTimeUtc != null ? e.StartingTimeUtc.Value.TimeOfDay : (TimeSpan?)null))
                .ForMember(e => e.EndTimeUtc, opt => opt.MapFrom(e => e.EndingTimeUtc != null ? e.EndingTimeUtc.Value.TimeOfDay : (TimeSpan?)null))
                .ForMember(p => p.PictureUrl, opt => opt.MapFrom(o => $"https://media-storage.example/{o.PictureKey}"))
                .ForMember(o => o.Name, opt => opt.Ignore());

            // Uses the same time and picture rules as the plain event map, but has no Name ignore.
            CreateMap<Event, PlainEventExpanded>()
                .ForMember(e => e.StartTimeUtc, opt => opt.MapFrom(e => e.StartingTimeUtc != null ? e.StartingTimeUtc.Value.TimeOfDay : (TimeSpan?)null))
                .ForMember(e => e.EndTimeUtc, opt => opt.MapFrom(e => e.EndingTimeUtc != null ? e.EndingTimeUtc.Value.TimeOfDay : (TimeSpan?)null))
                .ForMember(p => p.PictureUrl, opt => opt.MapFrom(o => $"https://media-storage.example/{o.PictureKey}"));

            // Name and Description are both left unset on the plain hotspot.
            CreateMap<Hotspot, PlainHotspot>()
                .ForMember(p => p.PictureUrl, opt => opt.MapFrom(o => $"https://media-storage.example/{o.PictureKey}"))
                .ForMember(o => o.Name, opt => opt.Ignore())
                .ForMember(o => o.Description, opt => opt.Ignore());

            CreateMap<Hotspot, PlainHotspotExpanded>()
                .ForMember(p => p.PictureUrl, opt => opt.MapFrom(o => $"https://media-storage.example/{o.PictureKey}"));

            // Name is ignored, so it stays null after mapping.
            CreateMap<HotspotGroup, PlainHotspotGroup>()
                .ForMember(o => o.Name, opt => opt.Ignore());

            CreateMap<HotspotGroup, PlainHotspotGroupExpanded>();

            CreateMap<Organisation, PlainOrganisation>()
                .ForMember(p => p.MapImageUrl, opt => opt.MapFrom(o => string.IsNullOrWhiteSpace(o.MapImagePictureKey) ? string.Empty : $"https://media-storage.example/{o.MapImagePictureKey}"))
                .ForMember(p => p.PictureUrl, opt => opt.MapFrom(o => $"https://media-storage.example/{o.PictureKey}"))
                .ForMember(p => p.EvtaraEnabled, opt => opt.MapFrom(o => o.UseCustomMapInsteadOfEvtara));

            CreateMap<Organisation, PlainShortOrganisation>();

            CreateMap<ApplicationUser, PlainUser>();

            CreateMap<Translation, PlainTranslation>();

            CreateMap<ExceptionZone, PlainExceptionZone>();
        }
    }
}
