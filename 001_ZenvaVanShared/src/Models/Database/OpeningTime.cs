/*
 * Owned EF Core value holding one day's opening hours as nullable UTC times of day, plus an
 * AlwaysClosed flag.
 */
using Microsoft.EntityFrameworkCore;
using System;

namespace ZenvaVan.Shared.Models.Database
{
    [Owned]
    public class OpeningTime
    {
        public bool AlwaysClosed { get; set; }
        public TimeSpan? StartTimeUtc { get; set; }
        public TimeSpan? EndTimeUtc { get; set; }

        public OpeningTime()
        {
        }

        /// <summary>
        /// Takes the start and end first and the closed flag last, unlike the order of the
        /// properties.
        /// </summary>
        public OpeningTime(TimeSpan? startTimeUtc, TimeSpan? endTimeUtc, bool alwaysClosed)
        {
            AlwaysClosed = alwaysClosed;
            StartTimeUtc = startTimeUtc;
            EndTimeUtc = endTimeUtc;
        }
    }
}
