/*
 * Tests the static lookup lists, date helpers and extension methods without starting the host.
 * WithHijri sets the process-wide AppConfiguration.IsHijri flag for one read and puts the earlier
 * value back even if the read throws. This class is outside the "api" collection, but the assembly
 * setting runs all tests one at a time, so no other test sees the change.
 */
using BLL.Workflow.Helper;
using DAL.Workflow;
using DAL.Workflow.ApplicationContext;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace Workflow.Tests
{
    public class LookupResourcesTests
    {
        private static T WithHijri<T>(bool isHijri, Func<T> read)
        {
            var saved = AppConfiguration.IsHijri;
            AppConfiguration.IsHijri = isHijri;
            try
            {
                return read();
            }
            finally
            {
                AppConfiguration.IsHijri = saved;
            }
        }

        [Fact]
        public void Lists_GiveTheirCodesAndNames()
        {
            // Index 11 is the twelfth Gregorian month and index 8 the ninth Hijri month, so both
            // lists are zero-based and in month order.
            Assert.Equal("December", WithHijri(false, LookupResources.GetMonths)[11].LookupName);
            Assert.Equal("Ramadan", WithHijri(true, LookupResources.GetMonths)[8].LookupName);
            Assert.Equal(new[] { 0, 1 }, LookupResources.GetDirectionTypes().Select(x => x.LookupCode));
            Assert.Equal(new[] { 1, -1 }, LookupResources.GetBandSystemEffect().Select(x => x.LookupCode));
            Assert.Equal(new[] { 1, 2 }, LookupResources.GetRelatedRequest().Select(x => x.LookupCode));
            Assert.Equal("Related to all", LookupResources.GetCostCenterRelated()[2].LookupName);
            Assert.Equal("عربى", LookupResources.GetCardLanguage()[0].LookupNameAr);
        }

        [Fact]
        public void Years_AreNineEachSideOfTheCurrentYear()
        {
            // The Hijri year is the first four characters of the converter's text, which the last
            // assert shows is year/month/day with zero padding.
            var hijriYear = int.Parse(DateUtilities.ConvertDateToHijri(DateTime.UtcNow).Substring(0, 4));
            // Range(Y - 9, 19) covers nine years before the current year Y to nine years after it.
            Assert.Equal(Enumerable.Range(DateTime.Now.Year - 9, 19), WithHijri(false, LookupResources.GetYears).Select(x => x.LookupCode));
            Assert.Equal(Enumerable.Range(hijriYear - 9, 19), WithHijri(true, LookupResources.GetYears).Select(x => x.LookupCode));
            Assert.Equal("1445/09/01", DateUtilities.ConvertDateToHijri(new DateTime(2024, 3, 11)));
        }

        [Fact]
        public void DayOfWeekName_IsLongOrShort_AndAnImpossibleDateThrows()
        {
            // false gives the full name and true the three-letter one, through both the
            // year/month/day and the DateTime overloads.
            Assert.Equal("Monday", LookupResources.GetDayOfWeekName(2024, 1, 1, false));
            Assert.Equal("Sat", LookupResources.GetDayOfWeekName(new DateTime(2024, 1, 6), true));
            // Day 30 of February cannot form a date, and the error is let through to the caller.
            Assert.Throws<ArgumentOutOfRangeException>(() => LookupResources.GetDayOfWeekName(2023, 2, 30, false));
        }

        [Fact]
        public void CalculationNumbers_RunFromOneToTheGivenNumber()
        {
            // The names are the numbers as text; 0 gives an empty list, not an error.
            Assert.Equal(new[] { "1", "2", "3" }, LookupResources.GetCalculationNumber(3).Select(x => x.LookupName));
            Assert.Empty(LookupResources.GetCalculationNumber(0));
        }

        [Fact]
        public void RequestTypeIcon_FallsBackToTheFileIcon()
        {
            Assert.Equal("fa-solid fa-user-tag", LookupResources.GetRequestTypeIcon((int)Enums.WKF_REQUEST_MAIN_TYPE.ROLE_MANAGEMENT));
            Assert.Equal("fa-solid fa-file", LookupResources.GetRequestTypeIcon(999));
        }

        [Fact]
        public async Task ExtentionMethods_WorkOnListsCollectionsAndStreams()
        {
            var seen = new List<int>();
            // The assert on seen expects every item to be handled, in list order, once the
            // returned task completes.
            await new List<int> { 1, 2, 3 }.ForEachAsync(async x => { await Task.Yield(); seen.Add(x); });
            ICollection<int> set = new HashSet<int> { 1 };
            set.AddRange(new[] { 2, 3 });
            Assert.Equal(new[] { 1, 2, 3 }, seen);
            Assert.Equal(3, set.Count);

            // Position starts at 2 to show that ToArray reads from the beginning and then puts the
            // position back.
            Stream stream = new BufferedStream(new MemoryStream(new byte[] { 1, 2, 3 })) { Position = 2 };
            Assert.Equal(new byte[] { 1, 2, 3 }, stream.ToArray());
            Assert.Equal(2, stream.Position);
            Assert.Throws<ArgumentNullException>(() => ((Stream)null).ToArray());
            Stream closed = new MemoryStream();
            closed.Dispose();
            Assert.Throws<ArgumentException>(() => closed.ToArray());
            var path = Path.GetTempFileName();
            File.WriteAllBytes(path, new byte[] { 1, 2, 3, 4, 5 });
            // With reads of at most two bytes, ToArray must keep reading until all five bytes are
            // in.
            using (var shortReads = new ShortReadStream(path))
                Assert.Equal(new byte[] { 1, 2, 3, 4, 5 }, shortReads.ToArray());
        }

        /// <summary>A stream that hands out at most two bytes a read, as network streams may.</summary>
        private sealed class ShortReadStream : FileStream
        {
            public ShortReadStream(string path) : base(path, FileMode.Open) { }
            public override int Read(byte[] buffer, int offset, int count) => base.Read(buffer, offset, Math.Min(count, 2));
            /// <summary>
            /// Both Read overloads are capped, since a caller may use either.
            /// </summary>
            public override int Read(Span<byte> buffer) => base.Read(buffer.Slice(0, Math.Min(buffer.Length, 2)));
        }
    }
}
