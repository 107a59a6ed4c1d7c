/*
 * Provides two groups of shared helpers. The first is a set of generic extension methods for
 * lists, collections and streams. The second is a static catalogue of code-and-name lookup lists,
 * plus a map from request type id to icon class. The extension methods do not depend on each other
 * and hold no state. In LookupResources, most lists are computed properties that rebuild their
 * LookupDto entries from resource strings on each access, and the public Get methods hand them
 * out. GetMonths and GetYears read ApplicationContext.AppConfiguration.IsHijri at call time, while
 * the CardLanguage field and the icon dictionary are built once when the type initializes and are
 * then shared by every caller.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DAL.Workflow;
using Newtonsoft.Json;
using System.Threading.Tasks;
using DAL.Workflow.BasicData;
using Models.Workflow.BasicData.Dto;

namespace BLL.Workflow.Helper
{
    /// <summary>
    /// These extension methods are available wherever BLL.Workflow.Helper is imported, and each one
    /// works only on the arguments it is given.
    /// </summary>
    public static class ExtentionMethods
    {
        /// <summary>
        /// Runs func over the items strictly one after another, awaiting each task before starting
        /// the next, so calls never overlap and follow list order. If a call throws, the exception
        /// comes out of the returned task and the remaining items are skipped. If the list is
        /// changed while the loop is running, the List&lt;T&gt; enumerator throws
        /// InvalidOperationException on its next step.
        /// </summary>
        public static async Task ForEachAsync<T>(this List<T> list, Func<T, Task> func)
        {
            foreach (var value in list)
            {
                await func(value);
            }
        }
        /// <summary>
        /// Adds the items one at a time through destination.Add, so the target collection's own
        /// rules apply per item: a HashSet ignores duplicates, and a read-only collection throws on
        /// the first item. Items added before a failure stay in the collection. When the static
        /// type is List&lt;T&gt;, C# calls List&lt;T&gt;.AddRange instead, because instance methods
        /// take precedence over extension methods.
        /// </summary>
        public static void AddRange<T>(this ICollection<T> destination, IEnumerable<T> source)
        {
            foreach (var item in source)
            {
                destination.Add(item);
            }
        }
        /// <summary>
        /// convert stream into byte array
        /// </summary>
        public static byte[] ToArray(this Stream s)
        {
            // This check runs first so that a null stream fails with the parameter name instead of
            // a NullReferenceException further down.
            if (s == null)
                throw new ArgumentNullException("s");

            // A stream that cannot be read, such as a write-only or disposed one, is rejected
            // before its position is touched.
            if (!s.CanRead)
                throw new ArgumentException("Stream cannot be read");

            // MemoryStream.ToArray copies the whole contents regardless of Position and leaves
            // Position unchanged, which gives the same result as the rewind-and-restore path
            // below.
            if (s is MemoryStream ms)
                return ms.ToArray();

            // This stays 0 for streams that cannot seek and is used only when CanSeek is true.
            long originalPosition = 0;

            if (s.CanSeek)
            {
                // The position is saved so it can be put back after reading. For example, a
                // 500-byte stream sitting at position 100 is read from 0 to 500 and then returned
                // to position 100.
                originalPosition = s.Position;
                // Rewinding to 0 makes the result cover the whole stream, not only the bytes after
                // the caller's current position.
                s.Position = 0;
            }

            // The buffer is sized to the full length, so the read below has to fill it completely
            // to succeed.
            var readBuffer = new byte[s.Length];

            // ReadExactly keeps reading through partial reads until the buffer is full, and throws
            // EndOfStreamException if the stream ends first. In that case the restore step below
            // never runs and the position is left wherever the read stopped.
            s.ReadExactly(readBuffer, 0, readBuffer.Length);

            // The saved position is restored only for seekable streams, which are the only ones
            // whose position was changed above.
            if (s.CanSeek)
            {
                s.Position = originalPosition;
            }

            return readBuffer;
        }
    }
    /// <summary>
    /// LookupCode is the stored value and LookupName the display text in each list, and callers
    /// reach the lists through the Get methods further down.
    /// </summary>
    public class LookupResources
    {
        /// <summary>
        /// The lookup lists that read resources are built again on every call, so their names come
        /// from the resource classes in the caller's culture, and each caller receives LookupDto
        /// instances of its own.
        /// </summary>
        private static IReadOnlyList<LookupDto> _gregorianMonths =>
            new List<LookupDto>
            {
                        new LookupDto { LookupCode = 1, LookupName = Models.Workflow.Resource.WorkflowCommonRes.January },
                        new LookupDto { LookupCode = 2, LookupName = Models.Workflow.Resource.WorkflowCommonRes.February },
                        new LookupDto { LookupCode = 3, LookupName = Models.Workflow.Resource.WorkflowCommonRes.March },
                        new LookupDto { LookupCode = 4, LookupName = Models.Workflow.Resource.WorkflowCommonRes.April },
                        new LookupDto { LookupCode = 5, LookupName = Models.Workflow.Resource.WorkflowCommonRes.May },
                        new LookupDto { LookupCode = 6, LookupName = Models.Workflow.Resource.WorkflowCommonRes.June },
                        new LookupDto { LookupCode = 7, LookupName = Models.Workflow.Resource.WorkflowCommonRes.July },
                        new LookupDto { LookupCode = 8, LookupName = Models.Workflow.Resource.WorkflowCommonRes.August },
                        new LookupDto { LookupCode = 9, LookupName = Models.Workflow.Resource.WorkflowCommonRes.September },
                        new LookupDto { LookupCode = 10, LookupName = Models.Workflow.Resource.WorkflowCommonRes.October },
                        new LookupDto { LookupCode = 11, LookupName = Models.Workflow.Resource.WorkflowCommonRes.November },
                        new LookupDto { LookupCode = 12, LookupName = Models.Workflow.Resource.WorkflowCommonRes.December },
            };
        /// <summary>
        /// Uses the same codes, 1 to 12, as the Gregorian list, so a stored month code keeps its
        /// number when the calendar setting changes and only the displayed name differs.
        /// </summary>
        private static IReadOnlyList<LookupDto> _hijriMonths =>
            new List<LookupDto>
            {
                        new LookupDto { LookupCode = 1, LookupName = Models.Workflow.Resource.WorkflowCommonRes.Moharram },
                        new LookupDto { LookupCode = 2, LookupName = Models.Workflow.Resource.WorkflowCommonRes.Safar },
                        new LookupDto { LookupCode = 3, LookupName = Models.Workflow.Resource.WorkflowCommonRes.Rabialawwal },
                        new LookupDto { LookupCode = 4, LookupName = Models.Workflow.Resource.WorkflowCommonRes.RabiAlThani },
                        new LookupDto { LookupCode = 5, LookupName = Models.Workflow.Resource.WorkflowCommonRes.JumadaAlAwwal },
                        new LookupDto { LookupCode = 6, LookupName = Models.Workflow.Resource.WorkflowCommonRes.JumadaAlThani },
                        new LookupDto { LookupCode = 7, LookupName = Models.Workflow.Resource.WorkflowCommonRes.Rajab },
                        new LookupDto { LookupCode = 8, LookupName = Models.Workflow.Resource.WorkflowCommonRes.Shaaban },
                        new LookupDto { LookupCode = 9, LookupName = Models.Workflow.Resource.WorkflowCommonRes.Ramadan },
                        new LookupDto { LookupCode = 10, LookupName = Models.Workflow.Resource.WorkflowCommonRes.Shawwal },
                        new LookupDto { LookupCode = 11, LookupName = Models.Workflow.Resource.WorkflowCommonRes.DhualQidah },
                        new LookupDto { LookupCode = 12, LookupName = Models.Workflow.Resource.WorkflowCommonRes.DhualHijjah },
            };
        /// <summary>
        /// Codes start at 0 here, unlike the month lists, so an int left at its default value
        /// matches the first entry of this list.
        /// </summary>
        private static IReadOnlyList<LookupDto> DirectionTypes =>
        new LookupDto[]
        {
                         new LookupDto { LookupCode = 0, LookupName = Models.Workflow.Resource.WorkflowCommonRes.DirectIN },
                         new LookupDto {LookupCode = 1, LookupName = Models.Workflow.Resource.WorkflowCommonRes.DirectOut },
        };
        /// <summary>
        /// Three choices coded 0, 1 and 2 in the order the entries appear.
        /// </summary>
        private static IReadOnlyList<LookupDto> OvertimeDependOnType =>
        new LookupDto[]
        {
                         new LookupDto { LookupCode = 0, LookupName = Models.Workflow.Resource.WorkflowCommonRes.DependOnAttendanceLabel },
                         new LookupDto {LookupCode = 1, LookupName = Models.Workflow.Resource.WorkflowCommonRes.DependOnVacationTimeLabel },
                         new LookupDto {LookupCode = 2, LookupName =  Models.Workflow.Resource.WorkflowCommonRes.DependOnMissionpermissionLabel },
        };
        /// <summary>
        /// Codes run from 0 to 2, and the third entry has its own code rather than one formed from
        /// the first two: 0 | 1 is 1, not 2.
        /// </summary>
        private static IReadOnlyList<LookupDto> AllowanceType =>

        new LookupDto[]
        {
                         new LookupDto { LookupCode = 0, LookupName = Models.Workflow.Resource.WorkflowCommonRes.Mony },
                         new LookupDto {LookupCode = 1, LookupName = Models.Workflow.Resource.WorkflowCommonRes.Balance },
                         new LookupDto {LookupCode = 2, LookupName =  Models.Workflow.Resource.WorkflowCommonRes.MoneyAndBalance },
        };
        /// <summary>
        /// Codes start at 1 here, so 0 matches no entry.
        /// </summary>
        private static IReadOnlyList<LookupDto> BalanceDays =>
        new LookupDto[]
        {
                         new LookupDto { LookupCode = 1, LookupName = Models.Workflow.Resource.WorkflowCommonRes.BalanceOneDay },
                         new LookupDto {LookupCode = 2, LookupName = Models.Workflow.Resource.WorkflowCommonRes.BalanceTwoDays },
        };
        /// <summary>
        /// Unlike the other lists, this is a readonly field created once when the type initializes,
        /// and it holds literal texts in LookupName and LookupNameAr instead of resource strings.
        /// Every call to GetCardLanguage returns this same array and the same LookupDto objects, so
        /// a change one caller makes to an entry is seen by all later callers.
        /// </summary>
        private static readonly IReadOnlyList<LookupDto> CardLanguage =
        new LookupDto[]
        {
                         new LookupDto { LookupCode = 1, LookupName = "Arabic", LookupNameAr = "عربى" },
                         new LookupDto { LookupCode = 2, LookupName = "English", LookupNameAr = "إنجليزى" },
                         new LookupDto { LookupCode = 3, LookupName = "Arabic And English", LookupNameAr = "عربى وإنجليزى" },
        };
        private static IReadOnlyList<LookupDto> RecJobStatus =>
        new LookupDto[]
        {
                         new LookupDto { LookupCode = 1, LookupName =  Models.Workflow.Resource.WorkflowCommonRes.MsgInternal },
                         new LookupDto {LookupCode = 2, LookupName =  Models.Workflow.Resource.WorkflowCommonRes.MsgExternal },
        };
        /// <summary>
        /// Coded 0 and 1, like DirectionTypes, rather than starting at 1.
        /// </summary>
        private static IReadOnlyList<LookupDto> RequestType =>
        new LookupDto[]
        {
                         new LookupDto { LookupCode = 0, LookupName = Models.Workflow.Resource.WorkflowCommonRes.Requests },
                         new LookupDto {LookupCode = 1, LookupName = Models.Workflow.Resource.WorkflowCommonRes.RequestsCancel },
        };
        private static IReadOnlyList<LookupDto> InstallmentTypes =>
        new LookupDto[]
        {
                         new LookupDto { LookupCode = 1, LookupName =  Models.Workflow.Resource.WorkflowCommonRes.MsgWithInstallment },
                         new LookupDto {LookupCode = 2, LookupName =  Models.Workflow.Resource.WorkflowCommonRes.MsgWithOutInstallment },
        };
        private static IReadOnlyList<LookupDto> DisplayUserNameType =>
        new LookupDto[]
        {
                         new LookupDto { LookupCode = 1, LookupName =  Models.Workflow.Resource.WorkflowCommonRes.FromEmployees },
                         new LookupDto {LookupCode = 2, LookupName = Models.Workflow.Resource.WorkflowCommonRes.FromUsers },
        };
        /// <summary>
        /// The codes are the signs 1 and -1 rather than a running sequence, so a range check
        /// written as 1 to 2 would reject the second entry.
        /// </summary>
        private static IReadOnlyList<LookupDto> BandSystemEffect =>
        new LookupDto[]
        {
                         new LookupDto { LookupCode = 1, LookupName =  Models.Workflow.Resource.WorkflowCommonRes.EntitlementsLabel },
                         new LookupDto { LookupCode = -1, LookupName =  Models.Workflow.Resource.WorkflowCommonRes.DeductionsLabel },
        };
        /// <summary>
        /// Names come from LoanRequestRes instead of WorkflowCommonRes, so their translations are
        /// kept in that resource set.
        /// </summary>
        private static IReadOnlyList<LookupDto> FinancialPaymentTypeRelatedLookup =>
        new LookupDto[]
        {
                         new LookupDto { LookupCode = 1, LookupName =  Models.Workflow.FinancialRequests.Resource.LoanRequestRes.FinancialPaymentForEmployees},
                         new LookupDto { LookupCode = 2, LookupName =  Models.Workflow.FinancialRequests.Resource.LoanRequestRes.FinancialPaymentForHR },
        };
        /// <summary>
        /// Code 3 is a separate third choice next to 1 and 2, not something derived from them.
        /// </summary>
        private static IReadOnlyList<LookupDto> CostCenterRelated =>
        new LookupDto[]
        {
                         new LookupDto { LookupCode = 1, LookupName =  Models.Workflow.FinancialRequests.Resource.LoanRequestRes.RelatedToEmployeeLabel },
                         new LookupDto { LookupCode = 2, LookupName =  Models.Workflow.FinancialRequests.Resource.LoanRequestRes.RelatedToHRLabel },
                         new LookupDto { LookupCode = 3, LookupName =  Models.Workflow.FinancialRequests.Resource.LoanRequestRes.RelatedToAllLabel },
        };
        /// <summary>
        /// Codes are WKF_REQUEST_MAIN_TYPE values cast to int, so they match raw request type ids,
        /// such as the keys of _requestTypeIcons, rather than a 1-based sequence.
        /// </summary>
        private static IReadOnlyList<LookupDto> RelatedRequest =>
        new LookupDto[]
        {
                         new LookupDto { LookupCode = (int)Enums.WKF_REQUEST_MAIN_TYPE.ATTENDANCE, LookupName =  Models.Workflow.Resource.WorkflowCommonRes.RequestWorkingHoursLabel},
                         new LookupDto { LookupCode = (int)Enums.WKF_REQUEST_MAIN_TYPE.OVERTIME, LookupName =  Models.Workflow.Resource.WorkflowCommonRes.RequestMonthlyEffectsLabel},
        };

        /// <summary>
        /// Three choices coded 1 to 3 in entry order.
        /// </summary>
        private static IReadOnlyList<LookupDto> MaxRequestCountType =>
        new LookupDto[]
        {
                         new LookupDto { LookupCode = 1, LookupName =  Models.Workflow.Resource.WorkflowCommonRes.MsgMonth },
                         new LookupDto { LookupCode = 2, LookupName =  Models.Workflow.Resource.WorkflowCommonRes.MsgYear },
                         new LookupDto { LookupCode = 3, LookupName =  Models.Workflow.Resource.WorkflowCommonRes.MsgDurationWork },
        };
        private static IReadOnlyList<LookupDto> ScholarshipFor =>
        new LookupDto[]
        {
                         new LookupDto { LookupCode = 1, LookupName =  Models.Workflow.Resource.WorkflowCommonRes.MsgPersonal },
                         new LookupDto { LookupCode = 2, LookupName =  Models.Workflow.Resource.WorkflowCommonRes.MsgFamily },
        };
        /// <summary>
        /// Three states coded 1 to 3 in entry order.
        /// </summary>
        private static IReadOnlyList<LookupDto> OnboardingStatuses =>
        new LookupDto[]
        {
                    new LookupDto { LookupCode = 1, LookupName = Models.Workflow.Resource.WorkflowCommonRes.PendingLabel },
                    new LookupDto { LookupCode = 2, LookupName = Models.Workflow.Resource.WorkflowCommonRes.InProgressLabel },
                    new LookupDto { LookupCode = 3, LookupName = Models.Workflow.Resource.WorkflowCommonRes.CompletedLabel },
        };
        /// <summary>
        /// Ten levels coded 1 to 10. From code 5 onward the resources are Org4 to Org9, so the code
        /// is one more than the number in the resource name; for example, code 7 uses
        /// Org6ManagerLabel.
        /// </summary>
        private static IReadOnlyList<LookupDto> OrganizationStructuresManagerName =>
        new LookupDto[]
        {
                         new LookupDto { LookupCode = 1, LookupName =  Models.Workflow.Resource.WorkflowCommonRes.SectionManagerLabel },
                         new LookupDto { LookupCode = 2, LookupName =  Models.Workflow.Resource.WorkflowCommonRes.DepartmentManagerLabel },
                         new LookupDto { LookupCode = 3, LookupName =  Models.Workflow.Resource.WorkflowCommonRes.DivisionManagerLabel },
                         new LookupDto { LookupCode = 4, LookupName =  Models.Workflow.Resource.WorkflowCommonRes.LocationManagerLabel },
                         new LookupDto { LookupCode = 5, LookupName =  Models.Workflow.Resource.WorkflowCommonRes.Org4ManagerLabel },
                         new LookupDto { LookupCode = 6, LookupName =  Models.Workflow.Resource.WorkflowCommonRes.Org5ManagerLabel },
                         new LookupDto { LookupCode = 7, LookupName =  Models.Workflow.Resource.WorkflowCommonRes.Org6ManagerLabel },
                         new LookupDto { LookupCode = 8, LookupName =  Models.Workflow.Resource.WorkflowCommonRes.Org7ManagerLabel },
                         new LookupDto { LookupCode = 9, LookupName =  Models.Workflow.Resource.WorkflowCommonRes.Org8ManagerLabel },
                         new LookupDto { LookupCode = 10, LookupName =  Models.Workflow.Resource.WorkflowCommonRes.Org9ManagerLabel },
        };
        /// <summary>
        /// The setting is read on every call, and the chosen property builds a new list, so a
        /// change to IsHijri shows up on the next call.
        /// </summary>
        public static IReadOnlyList<LookupDto> GetMonths()
        {
            return ApplicationContext.AppConfiguration.IsHijri ? _hijriMonths : _gregorianMonths;
        }
        /// <summary>
        /// This getter and the others down to GetOnboardingStatuses return a newly built list on
        /// each call. GetCardLanguage is the exception and returns the shared field.
        /// </summary>
        public static IReadOnlyList<LookupDto> GetDirectionTypes()
        {
            return DirectionTypes;
        }
        public static IReadOnlyList<LookupDto> GetOvertimeDependOnType()
        {
            return OvertimeDependOnType;
        }
        public static IReadOnlyList<LookupDto> GetAllowanceType()
        {
            return AllowanceType;
        }
        public static IReadOnlyList<LookupDto> GetBalanceDays()
        {
            return BalanceDays;
        }
        public static IReadOnlyList<LookupDto> GetCardLanguage()
        {
            return CardLanguage;
        }
        public static IReadOnlyList<LookupDto> GetRecJobStatus()
        {
            return RecJobStatus;
        }
        public static IReadOnlyList<LookupDto> GetRequestType()
        {
            return RequestType;
        }
        public static IReadOnlyList<LookupDto> GetInstallmentTypes()
        {
            return InstallmentTypes;
        }
        public static IReadOnlyList<LookupDto> GetDisplayUserNameType()
        {
            return DisplayUserNameType;
        }
        public static IReadOnlyList<LookupDto> GetBandSystemEffect()
        {
            return BandSystemEffect;
        }
        public static IReadOnlyList<LookupDto> GetFinancialPaymentTypeRelatedLookup()
        {
            return FinancialPaymentTypeRelatedLookup;
        }
        public static IReadOnlyList<LookupDto> GetCostCenterRelated()
        {
            return CostCenterRelated;
        }
        public static IReadOnlyList<LookupDto> GetRelatedRequest()
        {
            return RelatedRequest;
        }
        public static IReadOnlyList<LookupDto> GetMaxRequestCountType()
        {
            return MaxRequestCountType;
        }
        public static IReadOnlyList<LookupDto> GetScholarshipFor()
        {
            return ScholarshipFor;
        }
        public static IReadOnlyList<LookupDto> GetOnboardingStatuses()
        {
            return OnboardingStatuses;
        }
        /// <summary>
        /// Returns 19 consecutive years in ascending order, centred on the current year in the
        /// configured calendar. Each LookupCode is the year number and each LookupName is that
        /// number as text.
        /// </summary>
        public static List<LookupDto> GetYears()
        {
            var years = new List<LookupDto>();
            LookupDto lastLookupDto;
            int yearCode;
            // The conversion runs on every call, even when the Gregorian branch below does not use
            // its result.
            string hijriDate = DateUtilities.ConvertDateToHijri(DateTime.UtcNow);
            if (ApplicationContext.AppConfiguration.IsHijri)
            {
                // Takes the first four characters of the converted text as the year, so
                // ConvertDateToHijri must return text that starts with four digits. Otherwise
                // Convert.ToInt32 throws FormatException, or Substring throws
                // ArgumentOutOfRangeException if the text is shorter than four characters.
                yearCode = Convert.ToInt32(hijriDate.Substring(0, 4));
                // Formatting with the invariant culture keeps the name in plain digits that match
                // the code, whatever the current culture is.
                lastLookupDto = new LookupDto { LookupCode = yearCode, LookupName = yearCode.ToString(System.Globalization.CultureInfo.InvariantCulture) };
                years.Add(lastLookupDto);
            }
            else
            {
                // This branch takes the year from the local clock, while the Hijri branch converts
                // from UTC.
                yearCode = DateTime.Now.Year;
                lastLookupDto = new LookupDto { LookupCode = yearCode, LookupName = yearCode.ToString(System.Globalization.CultureInfo.InvariantCulture) };
                years.Add(lastLookupDto);
            }


            // The current year is the pivot, and every other entry is an offset from it.
            // Starting at 1 keeps the current year from being added twice. The bound of 10 gives
            // nine years on each side.
            for (int i = 1; i < 10; i++)
            {
                var backwardYear = new LookupDto { LookupCode = yearCode - i, LookupName = (yearCode - i).ToString(System.Globalization.CultureInfo.InvariantCulture) };
                // Inserting at index 0 on each pass keeps the list ascending. With a pivot of
                // 1446, pass 1 gives 1445, 1446, 1447, and after pass 9 the list runs from 1437 to
                // 1455.
                years.Insert(0, backwardYear);

                var forwardYear = new LookupDto { LookupCode = yearCode + i, LookupName = (yearCode + i).ToString(System.Globalization.CultureInfo.InvariantCulture) };
                years.Add(forwardYear);
            }

            return years;
        }
        /// <summary>
        /// The DateTime constructor treats the parts as Gregorian, so callers must pass a Gregorian
        /// year, month and day even when the application is set to Hijri. An impossible date such
        /// as February 30 throws ArgumentOutOfRangeException.
        /// </summary>
        public static string GetDayOfWeekName(int year, int month, int day, bool isShortName)
        {
            var date = new DateTime(year, month, day);
            return GetDayOfWeekName(date, isShortName);
        }
        /// <summary>
        /// Maps the weekday to its localized name from WorkflowCommonRes, using the short form when
        /// isShortName is true. The time and Kind of the DateTime play no part in the result.
        /// </summary>
        public static string GetDayOfWeekName(DateTime date, bool isShortName)
        {
            switch (date.DayOfWeek)
            {
                case DayOfWeek.Sunday:
                    return isShortName ? Models.Workflow.Resource.WorkflowCommonRes.DayOfWeekShortNameSunday : Models.Workflow.Resource.WorkflowCommonRes.DayOfWeekNameSunday;
                case DayOfWeek.Monday:
                    return isShortName ? Models.Workflow.Resource.WorkflowCommonRes.DayOfWeekShortNameMonday : Models.Workflow.Resource.WorkflowCommonRes.DayOfWeekNameMonday;
                case DayOfWeek.Tuesday:
                    return isShortName ? Models.Workflow.Resource.WorkflowCommonRes.DayOfWeekShortNameTuesday : Models.Workflow.Resource.WorkflowCommonRes.DayOfWeekNameTuesday;
                case DayOfWeek.Wednesday:
                    return isShortName ? Models.Workflow.Resource.WorkflowCommonRes.DayOfWeekShortNameWednesday : Models.Workflow.Resource.WorkflowCommonRes.DayOfWeekNameWednesday;
                case DayOfWeek.Thursday:
                    return isShortName ? Models.Workflow.Resource.WorkflowCommonRes.DayOfWeekShortNameThursday : Models.Workflow.Resource.WorkflowCommonRes.DayOfWeekNameThursday;
                case DayOfWeek.Friday:
                    return isShortName ? Models.Workflow.Resource.WorkflowCommonRes.DayOfWeekShortNameFriday : Models.Workflow.Resource.WorkflowCommonRes.DayOfWeekNameFriday;
                case DayOfWeek.Saturday:
                    return isShortName ? Models.Workflow.Resource.WorkflowCommonRes.DayOfWeekShortNameSaturday : Models.Workflow.Resource.WorkflowCommonRes.DayOfWeekNameSaturday;
                default:
                    return string.Empty;
            }
        }
        /// <summary>
        /// Lists the codes 1 through closingTransactionNumber; for example, 3 gives entries coded
        /// 1, 2 and 3 named "1", "2" and "3". Zero or a negative number returns an empty list
        /// instead of throwing.
        /// </summary>
        public static List<LookupDto> GetCalculationNumber(int closingTransactionNumber)
        {
            var calculationNumbers = new List<LookupDto>();
            if (closingTransactionNumber > 0)
            {
                for (int i = 1; i <= closingTransactionNumber; i++)
                {
                    calculationNumbers.Add(new LookupDto { LookupCode = i, LookupName = i.ToString() });
                }
            }
            return calculationNumbers;
        }

        /// <summary>
        /// This is the icon returned for any request type id that has no entry in the map. QUERY is
        /// mapped explicitly to this same string.
        /// </summary>
        private const string _defaultIcon = "fa-solid fa-file";
        /// <summary>
        /// Built once when the type initializes, with the collection initializer calling Add for
        /// each pair. If two WKF_REQUEST_MAIN_TYPE members share a value, Add throws, and the first
        /// use of LookupResources fails with a TypeInitializationException that breaks every member
        /// of the class. A new request type that is not added here falls back to _defaultIcon.
        /// </summary>
        private static readonly IReadOnlyDictionary<int, string> _requestTypeIcons = new Dictionary<int, string>
        {
            { (int)Enums.WKF_REQUEST_MAIN_TYPE.ATTENDANCE, "fa-solid fa-user-clock" },
            { (int)Enums.WKF_REQUEST_MAIN_TYPE.OVERTIME, "fa-solid fa-clock" },
            { (int)Enums.WKF_REQUEST_MAIN_TYPE.VACATIONS, "fa-solid fa-plane" },
            { (int)Enums.WKF_REQUEST_MAIN_TYPE.HIRING, "fa-solid fa-user-plus" },
            { (int)Enums.WKF_REQUEST_MAIN_TYPE.VAC_CHANGE_TIMES, "fa-solid fa-fingerprint" },
            { (int)Enums.WKF_REQUEST_MAIN_TYPE.VACATION_INTERRUPT, "fa-solid fa-user-minus" },
            { (int)Enums.WKF_REQUEST_MAIN_TYPE.SUBSTITUTION, "fa-solid fa-users" },
            { (int)Enums.WKF_REQUEST_MAIN_TYPE.ADVANCE, "fa-solid fa-hand-holding-dollar" },
            { (int)Enums.WKF_REQUEST_MAIN_TYPE.PROMOTIONS, "fa-solid fa-arrow-up" },
            { (int)Enums.WKF_REQUEST_MAIN_TYPE.VACATION_RESUMPTION_APPLIED_ON_VACATION, "fa-solid fa-umbrella-beach" },
            { (int)Enums.WKF_REQUEST_MAIN_TYPE.VACATION_INTERRUPT_APPLIED_ON_VACATION, "fa-solid fa-screwdriver-wrench" },
            { (int)Enums.WKF_REQUEST_MAIN_TYPE.DISCIPLINE, "fa-solid fa-gavel" },
            { (int)Enums.WKF_REQUEST_MAIN_TYPE.ATTENDANCE_PLAN, "fa-solid fa-users-gear" },
            { (int)Enums.WKF_REQUEST_MAIN_TYPE.APPRECIATION_CERTIFICATE, "fa-solid fa-award" },
            { (int)Enums.WKF_REQUEST_MAIN_TYPE.MISSION_PERMISSION, "fa-solid fa-car" },
            { (int)Enums.WKF_REQUEST_MAIN_TYPE.MISSION, "fa-solid fa-file-signature" },
            { (int)Enums.WKF_REQUEST_MAIN_TYPE.ANNUAL_ATTENDANCE_PLAN, "fa-solid fa-calendar-day" },
            { (int)Enums.WKF_REQUEST_MAIN_TYPE.QUERY, "fa-solid fa-file" },
            { (int)Enums.WKF_REQUEST_MAIN_TYPE.IMPLEMENTATION, "fa-solid fa-check-double" },
            { (int)Enums.WKF_REQUEST_MAIN_TYPE.VACATION_INTERRUPT_APPLIED_ON_OVERTIME, "fa-solid fa-calendar-check" },
            { (int)Enums.WKF_REQUEST_MAIN_TYPE.MIXED, "fa-solid fa-circle-check" },
            { (int)Enums.WKF_REQUEST_MAIN_TYPE.PURCHASE_REQUEST, "fa-solid fa-cart-shopping" },
            { (int)Enums.WKF_REQUEST_MAIN_TYPE.PURCHASE_SERVICE, "fa-solid fa-file-invoice" },
            { (int)Enums.WKF_REQUEST_MAIN_TYPE.PURCHASE_INVOICE, "fa-solid fa-right-left" },
            { (int)Enums.WKF_REQUEST_MAIN_TYPE.PURCHASE_CONTRACT, "fa-solid fa-briefcase" },
            { (int)Enums.WKF_REQUEST_MAIN_TYPE.INVOICE_FINANCIAL_HUGE_DOCUMENTS, "fa-solid fa-money-bill-wave" },
            { (int)Enums.WKF_REQUEST_MAIN_TYPE.WEARHOUSE, "fa-solid fa-warehouse" },
            { (int)Enums.WKF_REQUEST_MAIN_TYPE.ID_CARD, "fa-solid fa-id-card" },
            { (int)Enums.WKF_REQUEST_MAIN_TYPE.EMPLOYMENT_CARD, "fa-solid fa-money-check-dollar" },
            { (int)Enums.WKF_REQUEST_MAIN_TYPE.TRAVEL_APPLICATION, "fa-solid fa-building-user" },
            { (int)Enums.WKF_REQUEST_MAIN_TYPE.PUBLIC_ASSEMBLY, "fa-solid fa-book" },
            { (int)Enums.WKF_REQUEST_MAIN_TYPE.PUBLIC_ASSEMBLY_NOTICE, "fa-solid fa-newspaper" },
            { (int)Enums.WKF_REQUEST_MAIN_TYPE.LAB_APPLICATION, "fa-solid fa-flask" },
            { (int)Enums.WKF_REQUEST_MAIN_TYPE.JOB_APPLICATION, "fa-solid fa-people-group" },
            { (int)Enums.WKF_REQUEST_MAIN_TYPE.COLLEGE_APPLICATION, "fa-solid fa-graduation-cap" },
            { (int)Enums.WKF_REQUEST_MAIN_TYPE.COMPETITION_APPLICATION, "fa-solid fa-trophy" },
            { (int)Enums.WKF_REQUEST_MAIN_TYPE.INFO_EXCHANGE_APPLICATION, "fa-solid fa-handshake" },
            { (int)Enums.WKF_REQUEST_MAIN_TYPE.SOLUTION, "fa-solid fa-puzzle-piece" },
            { (int)Enums.WKF_REQUEST_MAIN_TYPE.COURSE_APPLICATION, "fa-solid fa-user-graduate" },
            { (int)Enums.WKF_REQUEST_MAIN_TYPE.CONFERENCE_APPLICATION, "fa-solid fa-city" },
            { (int)Enums.WKF_REQUEST_MAIN_TYPE.EVALUATION, "fa-solid fa-user-pen" },
            { (int)Enums.WKF_REQUEST_MAIN_TYPE.NEW_REQUEST, "fa-solid fa-plus" },
            { (int)Enums.WKF_REQUEST_MAIN_TYPE.UPDATE_EMPLOYMENT, "fa-solid fa-pen-to-square" },
            { (int)Enums.WKF_REQUEST_MAIN_TYPE.GUARANTEE_DELIVERY, "fa-solid fa-heart-pulse" },
            { (int)Enums.WKF_REQUEST_MAIN_TYPE.COURSE_PLANNING_AND_IMPLEMENTATION_FORM, "fa-solid fa-school" },
            { (int)Enums.WKF_REQUEST_MAIN_TYPE.SEVERANCE_PAY, "fa-solid fa-ban" },
            { (int)Enums.WKF_REQUEST_MAIN_TYPE.EMPLOYEE_ADDRESS, "fa-solid fa-address-card" },
            { (int)Enums.WKF_REQUEST_MAIN_TYPE.DELIVER_REQUEST, "fa-solid fa-arrow-rotate-left" },
            { (int)Enums.WKF_REQUEST_MAIN_TYPE.REQUEST_OF_SCRIPT_DOCUMENT, "fa-solid fa-file-lines" },
            { (int)Enums.WKF_REQUEST_MAIN_TYPE.VERIFY_DOCTOR_DATA, "fa-solid fa-stethoscope" },
            { (int)Enums.WKF_REQUEST_MAIN_TYPE.BILL, "fa-solid fa-receipt" },
            { (int)Enums.WKF_REQUEST_MAIN_TYPE.EMP_STATUS_CHANGE, "fa-solid fa-user-check" },
            { (int)Enums.WKF_REQUEST_MAIN_TYPE.ATTENDANCE_PLAN_REQUEST_SUBSTITUTION, "fa-solid fa-people-arrows" },
            { (int)Enums.WKF_REQUEST_MAIN_TYPE.TIME_TABLE, "fa-solid fa-calendar-days" },
            { (int)Enums.WKF_REQUEST_MAIN_TYPE.VACATION_FORM_ADD, "fa-solid fa-cart-plus" },
            { (int)Enums.WKF_REQUEST_MAIN_TYPE.VAC_TRAN_BALANCE, "fa-solid fa-bullseye" },
            { (int)Enums.WKF_REQUEST_MAIN_TYPE.EMPLOYEE_STATE, "fa-solid fa-file-contract" },
            { (int)Enums.WKF_REQUEST_MAIN_TYPE.ATTACH_CONTRACT_FILE, "fa-solid fa-pen-nib" },
            { (int)Enums.WKF_REQUEST_MAIN_TYPE.CHANGE_POSITION, "fa-solid fa-rotate" },
            { (int)Enums.WKF_REQUEST_MAIN_TYPE.WORK_LOCATION_CHANGE_REQUEST, "fa-solid fa-house-user" },
            { (int)Enums.WKF_REQUEST_MAIN_TYPE.WORK_ASSIGNMENT, "fa-solid fa-arrow-right-arrow-left" },
            { (int)Enums.WKF_REQUEST_MAIN_TYPE.USERS, "fa-solid fa-globe" },
            { (int)Enums.WKF_REQUEST_MAIN_TYPE.USER_ROLES, "fa-solid fa-user-shield" },
            { (int)Enums.WKF_REQUEST_MAIN_TYPE.VOLUNTEER_ACKNOWLEDGMENT, "fa-solid fa-hand-holding-heart" },
            { (int)Enums.WKF_REQUEST_MAIN_TYPE.VAC_BALANCE_UPDATE, "fa-solid fa-chart-line" },
            { (int)Enums.WKF_REQUEST_MAIN_TYPE.GEO_FENCE_CHECK_IN_OUT_PERMISSION, "fa-solid fa-map-marker-alt" },
            { (int)Enums.WKF_REQUEST_MAIN_TYPE.COST_CENTER, "fa-solid fa-money-bill" },
            { (int)Enums.WKF_REQUEST_MAIN_TYPE.ROLE_MANAGEMENT, "fa-solid fa-user-tag" }
        };
        /// <summary>
        /// Looks the id up as a raw int and returns _defaultIcon for any id without an entry, so an
        /// unknown or negative id returns the fallback icon instead of throwing.
        /// </summary>
        public static string GetRequestTypeIcon(int requestTypeId)
        {
            return _requestTypeIcons.GetValueOrDefault(requestTypeId, _defaultIcon);
        }
    }
}
