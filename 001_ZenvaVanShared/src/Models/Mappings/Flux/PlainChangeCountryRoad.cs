/*
 * Carries a country road change together with the road it targets, and turns the differences
 * between the two into a readable Dutch summary.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZenvaVan.Shared.Models.Mappings.Flux
{
    public class PlainChangeCountryRoad
    {
        public int ChangeCountryRoadID { get; set; }
        public string Name { get; set; }
        public int? MaxSpeed { get; set; }
        public bool IsOneWay { get; set; }
        public string Surface { get; set; }
        public PlainCountryRoad CountryRoad { get; set; }
        public bool FlipRoadDirection { get; set; }
        public DateTime CreationDateUtc { get; set; }
        public DateTime? ChangeAppliedDateUtc { get; set; }
        public string UserID { get; set; }
        public bool CarsAllowed { get; set; }

        public PlainChangeCountryRoad()
        {
        }

        /// <summary>
        /// Compares each requested value with CountryRoad and joins the differences with ", ".
        /// CountryRoad must be non-null, and the result is an empty string when nothing differs.
        /// Example: a name change from A to B and a speed limit change from none to 50 give "Naam:
        /// A -&gt; B, Max snelheid: geen -&gt; 50".
        /// </summary>
        public string GetChanges()
        {
            var changes = new List<string>();
            if (Name != CountryRoad.Name)
                changes.Add($"Naam: {CountryRoad.Name} -> {Name}");
            if (MaxSpeed != CountryRoad.MaxSpeed)
                changes.Add($"Max snelheid: {CountryRoad.MaxSpeed?.ToString() ?? "geen"} -> {MaxSpeed?.ToString() ?? "geen"}");
            if (IsOneWay != CountryRoad.IsOneWay)
                changes.Add($"Eenrichting: {(CountryRoad.IsOneWay ? "ja" : "nee")} -> {(IsOneWay ? "ja" : "nee")}");
            if (Surface != CountryRoad.Surface)
                changes.Add($"Wegdekmateriaal: {CountryRoad.Surface} -> {Surface}");
            // Listed whenever the flip is requested and the change's own IsOneWay is true, whether
            // or not the road was already one-way.
            if (FlipRoadDirection && IsOneWay)
                changes.Add("Draai richting van weg om");
            if(CarsAllowed != CountryRoad.CarsAllowed)
                changes.Add($"Autos toegestaan: {(CountryRoad.CarsAllowed ? "ja" : "nee")} -> {(CarsAllowed ? "ja" : "nee")}");

            return string.Join(", ", changes);
        }
    }
}
