/*
 * Owned EF Core value that groups seven OpeningTime entries, one per weekday from Monday to
 * Sunday. [Owned] makes EF Core map it as part of its owner rather than as a separate entity with
 * its own key.
 */
using Microsoft.EntityFrameworkCore;

namespace ZenvaVan.Shared.Models.Database
{
    [Owned]
    public class OpeningTimes
    {
        public OpeningTime Monday { get; set; }
        public OpeningTime Tuesday { get; set; }
        public OpeningTime Wednesday { get; set; }
        public OpeningTime Thursday { get; set; }
        public OpeningTime Friday { get; set; }
        public OpeningTime Saturday { get; set; }
        public OpeningTime Sunday { get; set; }

        public OpeningTimes()
        {
        }

        /// <summary>
        /// Arguments run from Monday to Sunday in that order; none are checked for null.
        /// </summary>
        public OpeningTimes(OpeningTime monday, OpeningTime tuesday, OpeningTime wednesday, OpeningTime thursday, OpeningTime friday, OpeningTime saturday, OpeningTime sunday)
        {
            Monday = monday;
            Tuesday = tuesday;
            Wednesday = wednesday;
            Thursday = thursday;
            Friday = friday;
            Saturday = saturday;
            Sunday = sunday;
        }
    }
}
