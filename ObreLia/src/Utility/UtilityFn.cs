/*
 * Utility steps written as small methods of state machines. Each step takes the caller's locals by
 * reference, does one piece of work, then writes next to choose the following state, or writes
 * exit (sometimes with resume) to leave a try or finally block. The steps load tracked application
 * details from NirvanaDbContext into a DataTable or into staticCl.liExe, and read processor,
 * baseboard, BIOS and disk identifiers through WMI. They also pick a MAC address, SHA-256 hash
 * four strings, cut text at 495 characters, and provide time helpers for idle minutes and interval
 * rounding. Every WMI read follows the same shape: start with an empty result, loop over the
 * query's enumerator, then dispose the enumerator only when it is not null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Management;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using Microsoft.EntityFrameworkCore;
using ObreLia.EF;
using ObreLia.GraphRelatedFn;
using ObreLia.Model;

namespace ObreLia.Utility
{
    public static partial class UtilityFn
    {
        /// <summary>
        /// Filled by InitStateTable from the static constructor, so it is set before any static
        /// member of the class is first used.
        /// </summary>
        private static nint[] stateTable;

        /// <summary>
        /// Win32 call that fills LASTINPUTINFO with the tick count of the session's last keyboard
        /// or mouse input; the structure's cbSize must be set before calling it.
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "GetLastInputInfo")]
        private static extern bool GetLastInputInfo(ref LASTINPUTINFO plii);

        /// <summary>
        /// Milliseconds since system start as a 64-bit count, so unlike the 32-bit tick count it
        /// does not wrap in practice.
        /// </summary>
        [DllImport("Kernel32.dll", EntryPoint = "GetTickCount64")]
        private static extern long GetTickCount64();

        /// <summary>
        /// The runtime runs this once, before the first access to any member of the class.
        /// </summary>
        static UtilityFn() => InitStateTable();

        /// <summary>
        /// Closing branch of a WMI read for a null enumerator: there is nothing to dispose, so it
        /// only leaves with exit code 4, the same code the disposing branch uses.
        /// </summary>
        private static string MessageEndOAVariantLib(ref int next, ref int exit, ref int resume, System.Exception error, ref object buffer, ref string result, ref System.Management.ManagementObjectCollection.ManagementObjectEnumerator enumerator, ref System.Exception caught)
        {
            exit = 4;
            return null;
        }

        /// <summary>
        /// Baseboard closing branch when the enumerator exists: disposing it releases the WMI
        /// results. It then leaves with exit code 2, which HourgetFeedbackSize also uses for the
        /// null case.
        /// </summary>
        private static string EndProloggetIsPublic(ref int next, ref int exit, ref int resume, System.Exception error, ref object buffer, ref string result, ref System.Management.ManagementObjectCollection.ManagementObjectEnumerator enumerator, ref System.Exception caught)
        {
            enumerator.Dispose();
            exit = 2;
            return null;
        }

        /// <summary>
        /// Same as MessageEndOAVariantLib: it leaves with exit code 4 and touches no enumerator,
        /// because none was created.
        /// </summary>
        private static string InternalParseTypeEgetDate(ref int next, ref int exit, ref int resume, System.Exception error, ref object buffer, ref string result, ref System.Management.ManagementObjectCollection.ManagementObjectEnumerator enumerator, ref System.Exception caught)
        {
            exit = 4;
            return null;
        }

        /// <summary>
        /// Processor closing branch when the enumerator exists: disposes it, then leaves with exit
        /// code 3. AssignPrimaryTokenDirectoryInfo uses the same code when the enumerator is null.
        /// </summary>
        private static string UnsafeInterfacesResourceReader(ref int next, ref int exit, ref int resume, System.Exception error, ref object buffer, ref string result, ref System.Management.ManagementObjectCollection.ManagementObjectEnumerator enumerator, ref System.Management.ManagementObject managementObject, ref System.Exception caught)
        {
            enumerator.Dispose();
            exit = 3;
            return null;
        }

        /// <summary>
        /// Starts the baseboard serial read. result begins as "" (a zero-length char array, also
        /// kept in buffer), so the read yields an empty string rather than null unless a row's
        /// serial is read. Control then goes to state 30.
        /// </summary>
        private static string getModegetActualValue(ref int next, ref int exit, ref int resume, System.Exception error, ref object buffer, ref string result, ref System.Management.ManagementObjectCollection.ManagementObjectEnumerator enumerator, ref System.Exception caught)
        {
            int length = 0;
            char[] chars = new char[length];
            object boxed = chars;
            buffer = boxed;
            string empty = new string(chars);
            result = empty;
            next = 30;
            return null;
        }

        /// <summary>
        /// Loop test of the MAC scan. While index &lt; interfaces.Length the target is 85 - 6 = 79;
        /// once the array is used up it is 85. For example, with 3 adapters and index 3 the target
        /// is 85. An empty array goes to 85 at once, leaving macAddress as "".
        /// </summary>
        private static string DirectoryObjectSecurityIsLeapYear(ref int next, ref int exit, ref int resume, ref object buffer, ref string macAddress, ref NetworkInterface[] interfaces, ref int index, ref NetworkInterface adapter)
        {
            int step = 6;
            int offset = ((index < interfaces.Length) ? 1 : 0) * -step;
            int baseState = 85;
            int target = offset + baseState;
            next = target;
            return null;
        }

        /// <summary>
        /// Loop test of the BIOS read: MoveNext() true gives 55 - 2 = 53 to read a row; false gives
        /// 55. No rows means no read, so result stays "".
        /// </summary>
        private static string UrlIdentityPermissionStoreCategoryInstanceEnumeration(ref int next, ref int exit, ref int resume, System.Exception error, ref object buffer, ref string result, ref System.Management.ManagementObjectCollection.ManagementObjectEnumerator enumerator, ref System.Exception caught)
        {
            int step = 2;
            int offset = ((enumerator.MoveNext()) ? 1 : 0) * -step;
            int baseState = 55;
            int target = offset + baseState;
            next = target;
            return null;
        }

        /// <summary>
        /// Final step of the exe-name load: nothing is returned, because the list lives in
        /// staticCl.liExe.
        /// </summary>
        private static void EndLoadExeNames(ref int next, ref int exit, ref int resume, System.Exception error, ref NirvanaDbContext context, ref object buffer, ref ParameterExpression parameter)
        {
            exit = 0;
        }

        /// <summary>
        /// Returns whole minutes since the last user input, built from two tick counts.
        /// GetLastInputInfo supplies the last input tick, and Environment.TickCount supplies now.
        /// </summary>
        private static int ComputeIdleMinutes(ref int next, ref int exit, ref int resume, ref long uptime, ref LASTINPUTINFO lastInput, ref ulong lastInputTick)
        {
            uptime = GetTickCount64();
            lastInput = new LASTINPUTINFO();
            // The Win32 call checks cbSize against the structure's size, so it must be set before
            // the call or the structure is not filled.
            lastInput.cbSize = (uint)System.Runtime.InteropServices.Marshal.SizeOf<LASTINPUTINFO>(lastInput);
            GetLastInputInfo(ref lastInput);
            // Environment.TickCount is the 32-bit signed tick count, so it goes negative after
            // about 24.9 days of uptime; the difference below is taken in unsigned 32 bits, as
            // dwTime is, so it stays right across that point and the 49.7-day wrap.
            long now = System.Environment.TickCount;
            lastInputTick = lastInput.dwTime;
            ulong idleMilliseconds = unchecked((uint)now - (uint)lastInputTick);
            // Integer division floors at each step. For example, now = 200000 and dwTime = 80500
            // give 119500 ms, then 119 s, then 1 minute.
            ulong idleSeconds = idleMilliseconds / 1000ul;
            ulong idleMinutes = idleSeconds / 60ul;
            int minutes = (int)idleMinutes;
            exit = 0;
            return minutes;
        }

        /// <summary>
        /// Loop test of the processor read: MoveNext() true gives 22 - 3 = 19, where the current
        /// row is taken; false gives 22.
        /// </summary>
        private static string AssemblyAttributesGoHereMFromAsync(ref int next, ref int exit, ref int resume, System.Exception error, ref object buffer, ref string result, ref System.Management.ManagementObjectCollection.ManagementObjectEnumerator enumerator, ref System.Management.ManagementObject managementObject, ref System.Exception caught)
        {
            int step = 3;
            int offset = ((enumerator.MoveNext()) ? 1 : 0) * -step;
            int baseState = 22;
            int target = offset + baseState;
            next = target;
            return null;
        }

        /// <summary>
        /// Processor closing branch for a null enumerator: no dispose, same exit code 3 as
        /// UnsafeInterfacesResourceReader.
        /// </summary>
        private static string AssignPrimaryTokenDirectoryInfo(ref int next, ref int exit, ref int resume, System.Exception error, ref object buffer, ref string result, ref System.Management.ManagementObjectCollection.ManagementObjectEnumerator enumerator, ref System.Management.ManagementObject managementObject, ref System.Exception caught)
        {
            exit = 3;
            return null;
        }

        /// <summary>
        /// A loopback adapter is sent to state 83 (81 + 2); any other adapter goes on to 81 for the
        /// tunnel test.
        /// </summary>
        private static string UnlockRegionReleaseFuncDesc(ref int next, ref int exit, ref int resume, ref object buffer, ref string macAddress, ref NetworkInterface[] interfaces, ref int index, ref NetworkInterface adapter)
        {
            int step = 2;
            int offset = ((adapter.NetworkInterfaceType == NetworkInterfaceType.Loopback) ? 1 : 0) * step;
            int baseState = 81;
            int target = offset + baseState;
            next = target;
            return null;
        }

        /// <summary>
        /// Table-load closing branch: disposes the context it opened and leaves with exit code 9,
        /// matching SkipTableContextDispose.
        /// </summary>
        private static System.Data.DataTable DisposeTableContext(ref int next, ref int exit, ref int resume, System.Exception error, ref NirvanaDbContext context, ref object buffer, ref ParameterExpression parameter, ref System.Data.DataTable table)
        {
            context.Dispose();
            exit = 9;
            return null;
        }

        /// <summary>
        /// Advances to the next adapter and repeats the loop test of
        /// DirectoryObjectSecurityIsLeapYear: 79 while adapters remain, otherwise 85.
        /// </summary>
        private static string setLabelPublicKeyToken(ref int next, ref int exit, ref int resume, ref object buffer, ref string macAddress, ref NetworkInterface[] interfaces, ref int index, ref NetworkInterface adapter)
        {
            int increment = 1;
            int nextIndex = index + increment;
            index = nextIndex;
            int step = 6;
            int offset = ((index < interfaces.Length) ? 1 : 0) * -step;
            int baseState = 85;
            int target = offset + baseState;
            next = target;
            return null;
        }

        /// <summary>
        /// Closing branch when no context was created: nothing to dispose, same exit code 9.
        /// </summary>
        private static System.Data.DataTable SkipTableContextDispose(ref int next, ref int exit, ref int resume, System.Exception error, ref NirvanaDbContext context, ref object buffer, ref ParameterExpression parameter, ref System.Data.DataTable table)
        {
            exit = 9;
            return null;
        }

        /// <summary>
        /// Exe-name load closing branch: disposes the context and leaves with exit code 3, like
        /// SkipLoadContextDispose.
        /// </summary>
        private static void DisposeLoadContext(ref int next, ref int exit, ref int resume, System.Exception error, ref NirvanaDbContext context, ref object buffer, ref ParameterExpression parameter)
        {
            context.Dispose();
            exit = 3;
        }

        /// <summary>
        /// Opens a fresh context for the exe-name load, then goes to state 11. The closing step at
        /// 13 or 14 disposes it.
        /// </summary>
        private static void OpenLoadContext(ref int next, ref int exit, ref int resume, System.Exception error, ref NirvanaDbContext context, ref object buffer, ref ParameterExpression parameter)
        {
            context = new NirvanaDbContext();
            next = 11;
        }

        /// <summary>
        /// Final step of a WMI read: returns result, which is "" or the last serial read.
        /// </summary>
        private static string StringIdsgetIsSpecialName(ref int next, ref int exit, ref int resume, System.Exception error, ref object buffer, ref string result, ref System.Management.ManagementObjectCollection.ManagementObjectEnumerator enumerator, ref System.Exception caught)
        {
            string value = result;
            exit = 0;
            return value;
        }

        /// <summary>
        /// Runs the query Select(e =&gt; new ExeDetailRow(e.Id, e.ExeName, e.IgnoreThisApp,
        /// e.ProductivityClassification, e.CategoryClassificationByUser, e.CustomName)), built as
        /// an expression tree so the query provider can read it. The resulting rows are turned into
        /// a DataTable.
        /// </summary>
        private static System.Data.DataTable FillExeDetailsTable(ref int next, ref int exit, ref int resume, System.Exception error, ref NirvanaDbContext context, ref object buffer, ref ParameterExpression parameter, ref System.Data.DataTable table)
        {
            DbSet<ExeDetail> exeDetails = context.ExeDetails;
            System.Type exeDetailType = typeof(ExeDetail);
            char[] parameterName = new char[1];
            buffer = parameterName;
            ((char[])buffer)[0] = 'e';
            // Lambda parameter "e", as in e => new ExeDetailRow(e.Id, e.ExeName, ...).
            parameter = System.Linq.Expressions.Expression.Parameter(exeDetailType, new string(parameterName));

            // The six type arguments must match the six ExeDetail properties read below, in order,
            // or GetConstructor finds no constructor.
            System.Type rowType = typeof(ExeDetailRow<int, string, bool?, string, string, string>);
            // Passing the row type's getters as members ties each constructor argument to a row
            // property, as an anonymous-type projection does. The provider can then map columns to
            // members.
            NewExpression rowConstructor = System.Linq.Expressions.Expression.New(rowType.GetConstructor(new Type[] { typeof(int), typeof(string),
                    typeof(bool?),
                    typeof(string),
                    typeof(string),
                    typeof(string) }),
                new System.Linq.Expressions.Expression[]
                {
                    Expression.Property(parameter, typeof(ExeDetail).GetMethod("get_Id")),
                    Expression.Property(parameter, typeof(ExeDetail).GetMethod("get_ExeName")),
                    Expression.Property(parameter, typeof(ExeDetail).GetMethod("get_IgnoreThisApp")),
                    Expression.Property(parameter, typeof(ExeDetail).GetMethod("get_ProductivityClassification")),
                    Expression.Property(parameter, typeof(ExeDetail).GetMethod("get_CategoryClassificationByUser")),
                    Expression.Property(parameter, typeof(ExeDetail).GetMethod("get_CustomName"))
                },
                new MemberInfo[]
                {
                    rowType.GetMethod("get_Id"),
                    rowType.GetMethod("get_ExeName"),
                    rowType.GetMethod("get_IgnoreThisApp"),
                    rowType.GetMethod("get_ProductivityClassification"),
                    rowType.GetMethod("get_CategoryClassificationByUser"),
                    rowType.GetMethod("get_CustomName")
                });
            // Lambda over the single parameter "e"; the same ParameterExpression object must
            // appear in the body and in the parameter list.
            System.Linq.Expressions.Expression<System.Func<ExeDetail, ExeDetailRow<int, string, bool?, string, string, string>>> selector = System.Linq.Expressions.Expression.Lambda<System.Func<ExeDetail, ExeDetailRow<int, string, bool?, string, string, string>>>(rowConstructor, new ParameterExpression[] { parameter });
            System.Linq.IQueryable<ExeDetail> source = exeDetails;
            // Queryable.Select keeps the query on the server side: only the six projected columns
            // are fetched.
            System.Collections.Generic.IEnumerable<ExeDetailRow<int, string, bool?, string, string, string>> rows = System.Linq.Queryable.Select(source, selector);
            // ToList runs the query while the context is still open; the closing step disposes the
            // context after this.
            System.Collections.Generic.List<ExeDetailRow<int, string, bool?, string, string, string>> rowList = System.Linq.Enumerable.ToList(rows);
            // Each projected row becomes a DataTable row through ToDataTable.
            table = ToDataTable(rowList);
            exit = 10;
            // After leaving, the machine resumes at state 8, which returns the table.
            resume = 8;
            return null;
        }

        /// <summary>
        /// BIOS leave with exit code 4, continuing at state 59.
        /// </summary>
        private static string KerbTicketLogonForegroundColor(ref int next, ref int exit, ref int resume, System.Exception error, ref object buffer, ref string result, ref System.Management.ManagementObjectCollection.ManagementObjectEnumerator enumerator, ref System.Exception caught)
        {
            exit = 4;
            resume = 59;
            return null;
        }

        /// <summary>
        /// BIOS leave to state 61, the same target CatchBiosError uses but without storing an
        /// exception.
        /// </summary>
        private static string getPositiveSignTextToDefinition(ref int next, ref int exit, ref int resume, System.Exception error, ref object buffer, ref string result, ref System.Management.ManagementObjectCollection.ManagementObjectEnumerator enumerator, ref System.Exception caught)
        {
            exit = 4;
            resume = 61;
            return null;
        }

        /// <summary>
        /// Moves time forward to the next multiple of interval minutes since midnight. For example,
        /// 10:07 with interval 15 gives 607 % 15 = 7, so 8 minutes are added and the result is
        /// 10:15. A time already on a boundary moves a whole interval: 10:15 becomes 10:30. Seconds
        /// count too: 10:07:30 adds 7.5 minutes.
        /// </summary>
        private static System.DateTime AddMinutesToNextInterval(ref int next, ref int exit, ref int resume, ref System.TimeSpan timeOfDay, ref double remainder, ref double minutesToAdd, ref System.DateTime time, int interval)
        {
            timeOfDay = time.TimeOfDay;
            remainder = timeOfDay.TotalMinutes % interval;
            minutesToAdd = interval - remainder;
            System.DateTime rounded = time.AddMinutes(minutesToAdd);
            exit = 2;
            return rounded;
        }

        /// <summary>
        /// Disk leave with exit code 6, continuing at state 71.
        /// </summary>
        private static string SoapDateAbs(ref int next, ref int exit, ref int resume, System.Exception error, ref object buffer, ref string result, ref System.Management.ManagementObjectCollection.ManagementObjectEnumerator enumerator, ref System.Exception caught)
        {
            exit = 6;
            resume = 71;
            return null;
        }

        /// <summary>
        /// Hash closing test: a created SHA256 goes to state 47 to be disposed; null goes to 48.
        /// </summary>
        private static string UserProtectedgetAutoFlush(ref int next, ref int exit, ref int resume, System.Exception error, ref string input, ref SHA256 sha, ref byte[] inputBytes, ref System.Text.StringBuilder builder, ref byte[] hashBytes, ref int index, ref byte current, ref object buffer, ref string hash, string first, string second, string third, string fourth)
        {
            int target = ((sha != null) ? 0 : 1) * 1 + 47;
            next = target;
            return null;
        }

        /// <summary>
        /// Final step of a WMI read: returns result as it stands.
        /// </summary>
        private static string ContainerInheritEnableProperty(ref int next, ref int exit, ref int resume, System.Exception error, ref object buffer, ref string result, ref System.Management.ManagementObjectCollection.ManagementObjectEnumerator enumerator, ref System.Exception caught)
        {
            string value = result;
            exit = 0;
            return value;
        }

        /// <summary>
        /// Goes straight to state 33, the state ReadBaseBoardSerial also continues to.
        /// </summary>
        private static string getMaxDegreeOfParallelismHashMembershipCondition(ref int next, ref int exit, ref int resume, System.Exception error, ref object buffer, ref string result, ref System.Management.ManagementObjectCollection.ManagementObjectEnumerator enumerator, ref System.Exception caught)
        {
            next = 33;
            return null;
        }

        /// <summary>
        /// Builds a machine identity from four identifier methods and Environment.MachineName. The
        /// values go to GetLibStatisticsReadChars in the order first, second, machine name, fourth,
        /// third. Swapping that order would change the identity produced for the same machine.
        /// </summary>
        private static string RuntimeImageVersionDoesDefinitionMatchReference(ref int next, ref int exit, ref int resume, ref string secondId, ref string thirdId, ref string machineName, ref string fourthId)
        {
            string firstId = setMonitoringIsEnabledCANOF();
            string second = CMSFILEWRITABLETYPEAPPLICATIONDATAPOLICYCREATEPRIVILEGE();
            secondId = second;
            string third = DeclareLocalsetShadowCopyFiles();
            thirdId = third;
            string name = System.Environment.MachineName;
            machineName = name;
            string fourth = getLeaseManagerPollTimeGetComponentPayloadPath();
            fourthId = fourth;
            string identity = GetLibStatisticsReadChars(firstId, secondId, machineName, fourthId, thirdId);
            exit = 0;
            return identity;
        }

        /// <summary>
        /// Case-insensitive ordinal substring test. An empty value matches any text, while a null
        /// text throws.
        /// </summary>
        private static bool MatchIgnoringCase(ref int next, ref int exit, ref int resume, string text, string value)
        {
            bool contains = text.Contains(value, System.StringComparison.OrdinalIgnoreCase);
            exit = 0;
            return contains;
        }

        /// <summary>
        /// BIOS closing test: a non-null enumerator goes to 57 to be disposed, a null one to 58.
        /// </summary>
        private static string IsMarshalByRefImportAsArm(ref int next, ref int exit, ref int resume, System.Exception error, ref object buffer, ref string result, ref System.Management.ManagementObjectCollection.ManagementObjectEnumerator enumerator, ref System.Exception caught)
        {
            int target = ((enumerator != null) ? 0 : 1) * 1 + 57;
            next = target;
            return null;
        }

        /// <summary>
        /// Takes this adapter's physical address as uppercase hex digits with no separators. Going
        /// to 85 ends the scan, so the first adapter that passes every test wins.
        /// </summary>
        private static string DescriptionMetadataIconFilegetConstructor(ref int next, ref int exit, ref int resume, ref object buffer, ref string macAddress, ref NetworkInterface[] interfaces, ref int index, ref NetworkInterface adapter)
        {
            string address = adapter.GetPhysicalAddress().ToString();
            macAddress = address;
            next = 85;
            return null;
        }

        /// <summary>
        /// Final step of the hash chain: returns the hex string built by SetAttributeSerialize.
        /// </summary>
        private static string getAceFlagsdwHighDateTime(ref int next, ref int exit, ref int resume, System.Exception error, ref string input, ref SHA256 sha, ref byte[] inputBytes, ref System.Text.StringBuilder builder, ref byte[] hashBytes, ref int index, ref byte current, ref object buffer, ref string hash, string first, string second, string third, string fourth)
        {
            string value = hash;
            exit = 0;
            return value;
        }

        /// <summary>
        /// Exe-name closing test: an existing context goes to 13 to be disposed, null to 14.
        /// </summary>
        private static void CheckLoadContextExists(ref int next, ref int exit, ref int resume, System.Exception error, ref NirvanaDbContext context, ref object buffer, ref ParameterExpression parameter)
        {
            next = ((context != null) ? 0 : 1) * 1 + 13;
        }

        /// <summary>
        /// Goes straight to state 21, where ReadProcessorId also continues.
        /// </summary>
        private static string GetZoneAndOrigingetKeyFile(ref int next, ref int exit, ref int resume, System.Exception error, ref object buffer, ref string result, ref System.Management.ManagementObjectCollection.ManagementObjectEnumerator enumerator, ref System.Management.ManagementObject managementObject, ref System.Exception caught)
        {
            next = 21;
            return null;
        }

        /// <summary>
        /// Starts the processor ID read with result = "", then goes to state 17.
        /// </summary>
        private static string ToTupleIsSerializable(ref int next, ref int exit, ref int resume, System.Exception error, ref object buffer, ref string result, ref System.Management.ManagementObjectCollection.ManagementObjectEnumerator enumerator, ref System.Management.ManagementObject managementObject, ref System.Exception caught)
        {
            int length = 0;
            char[] chars = new char[length];
            object boxed = chars;
            buffer = boxed;
            string empty = new string(chars);
            result = empty;
            next = 17;
            return null;
        }

        /// <summary>
        /// Goes straight to state 54, where ReadBiosSerial also continues.
        /// </summary>
        private static string BrowserHomeDiscretionaryAclPresent(ref int next, ref int exit, ref int resume, System.Exception error, ref object buffer, ref string result, ref System.Management.ManagementObjectCollection.ManagementObjectEnumerator enumerator, ref System.Exception caught)
        {
            next = 54;
            return null;
        }

        /// <summary>
        /// Closing branch of a WMI read: disposes the enumerator and leaves with exit code 4.
        /// </summary>
        private static string LdindRgetCLRSurrogateSection(ref int next, ref int exit, ref int resume, System.Exception error, ref object buffer, ref string result, ref System.Management.ManagementObjectCollection.ManagementObjectEnumerator enumerator, ref System.Exception caught)
        {
            enumerator.Dispose();
            exit = 4;
            return null;
        }

        /// <summary>
        /// Processor leave to state 28, the same target CatchProcessorError uses, so success and
        /// failure end at the same place.
        /// </summary>
        private static string RestrictedMemberAccessgetDateSeparator(ref int next, ref int exit, ref int resume, System.Exception error, ref object buffer, ref string result, ref System.Management.ManagementObjectCollection.ManagementObjectEnumerator enumerator, ref System.Management.ManagementObject managementObject, ref System.Exception caught)
        {
            exit = 5;
            resume = 28;
            return null;
        }

        /// <summary>
        /// Baseboard leave to state 40, the same target as CatchBaseBoardError.
        /// </summary>
        private static string listsetEmbedded(ref int next, ref int exit, ref int resume, System.Exception error, ref object buffer, ref string result, ref System.Management.ManagementObjectCollection.ManagementObjectEnumerator enumerator, ref System.Exception caught)
        {
            exit = 3;
            resume = 40;
            return null;
        }

        /// <summary>
        /// Hex loop test: 43 while index &lt; hashBytes.Length (45 - 2), else 45. SHA-256 gives 32
        /// bytes, so the loop runs 32 times.
        /// </summary>
        private static string CompactOnceNestedPrivate(ref int next, ref int exit, ref int resume, System.Exception error, ref string input, ref SHA256 sha, ref byte[] inputBytes, ref System.Text.StringBuilder builder, ref byte[] hashBytes, ref int index, ref byte current, ref object buffer, ref string hash, string first, string second, string third, string fourth)
        {
            int target = ((index < hashBytes.Length) ? 1 : 0) * -2 + 45;
            next = target;
            return null;
        }

        /// <summary>
        /// Loop test of the baseboard read: MoveNext() true gives 32, false gives 34.
        /// </summary>
        private static string ColorStoreOperationMetadataProperty(ref int next, ref int exit, ref int resume, System.Exception error, ref object buffer, ref string result, ref System.Management.ManagementObjectCollection.ManagementObjectEnumerator enumerator, ref System.Exception caught)
        {
            int target = ((enumerator.MoveNext()) ? 1 : 0) * -2 + 34;
            next = target;
            return null;
        }

        /// <summary>
        /// A tunnel adapter goes to state 83 (82 + 1); any other adapter goes to 82, where its
        /// address is read.
        /// </summary>
        private static string JulianCenturiesgetFrameworkName(ref int next, ref int exit, ref int resume, ref object buffer, ref string macAddress, ref NetworkInterface[] interfaces, ref int index, ref NetworkInterface adapter)
        {
            int target = ((adapter.NetworkInterfaceType == NetworkInterfaceType.Tunnel) ? 1 : 0) * 1 + 82;
            next = target;
            return null;
        }

        /// <summary>
        /// Starts the BIOS serial read with result = "", then goes to state 51.
        /// </summary>
        private static string EmptyReadOnlyDictionaryInternalAsyncDispatchMessage(ref int next, ref int exit, ref int resume, System.Exception error, ref object buffer, ref string result, ref System.Management.ManagementObjectCollection.ManagementObjectEnumerator enumerator, ref System.Exception caught)
        {
            int length = 0;
            char[] chars = new char[length];
            object boxed = chars;
            buffer = boxed;
            string empty = new string(chars);
            result = empty;
            next = 51;
            return null;
        }

        /// <summary>
        /// Hash closing branch when sha is null: nothing to dispose, same exit code 1 as the
        /// disposing branch.
        /// </summary>
        private static string StoreSubcategoryEnumerationDynamicPartitionerForIList(ref int next, ref int exit, ref int resume, System.Exception error, ref string input, ref SHA256 sha, ref byte[] inputBytes, ref System.Text.StringBuilder builder, ref byte[] hashBytes, ref int index, ref byte current, ref object buffer, ref string hash, string first, string second, string third, string fourth)
        {
            exit = 1;
            return null;
        }

        /// <summary>
        /// Processor closing test: a non-null enumerator goes to 24 to be disposed, null to 25.
        /// </summary>
        private static string WinWindowsTimeSpanTokenizer(ref int next, ref int exit, ref int resume, System.Exception error, ref object buffer, ref string result, ref System.Management.ManagementObjectCollection.ManagementObjectEnumerator enumerator, ref System.Management.ManagementObject managementObject, ref System.Exception caught)
        {
            int baseState = 24;
            int target = ((enumerator != null) ? 0 : 1) * 1 + baseState;
            next = target;
            return null;
        }

        /// <summary>
        /// Baseboard closing test: a non-null enumerator goes to 36 to be disposed, null to 37.
        /// </summary>
        private static string SecuritySafeCriticalAttributePOLICYAUDITLOGADMIN(ref int next, ref int exit, ref int resume, System.Exception error, ref object buffer, ref string result, ref System.Management.ManagementObjectCollection.ManagementObjectEnumerator enumerator, ref System.Exception caught)
        {
            int baseState = 36;
            int target = ((enumerator != null) ? 0 : 1) * 1 + baseState;
            next = target;
            return null;
        }

        /// <summary>
        /// Keeps the date, hour, minute and Kind but zeroes seconds and every smaller part. For
        /// example, 10:07:45.123 becomes 10:07:00.000.
        /// </summary>
        private static System.DateTime DropSecondsAndMilliseconds(ref int next, ref int exit, ref int resume, ref System.DateTime time)
        {
            int seconds = 0;
            System.DateTime truncated = new System.DateTime(time.Year, time.Month, time.Day, time.Hour, time.Minute, seconds, time.Kind);
            exit = 0;
            return truncated;
        }

        /// <summary>
        /// The builder now holds 64 hex characters; storing them in hash before leaving lets state
        /// 49 return them.
        /// </summary>
        private static string SetAttributeSerialize(ref int next, ref int exit, ref int resume, System.Exception error, ref string input, ref SHA256 sha, ref byte[] inputBytes, ref System.Text.StringBuilder builder, ref byte[] hashBytes, ref int index, ref byte current, ref object buffer, ref string hash, string first, string second, string third, string fourth)
        {
            string text = builder.ToString();
            hash = text;
            exit = 4;
            resume = 49;
            return null;
        }

        /// <summary>
        /// Opens a fresh context for the table load, then goes to state 4; states 6 and 7 close it.
        /// </summary>
        private static System.Data.DataTable OpenTableContext(ref int next, ref int exit, ref int resume, System.Exception error, ref NirvanaDbContext context, ref object buffer, ref ParameterExpression parameter, ref System.Data.DataTable table)
        {
            context = new NirvanaDbContext();
            next = 4;
            return null;
        }

        /// <summary>
        /// Final step of the table load: returns the table filled by FillExeDetailsTable.
        /// </summary>
        private static System.Data.DataTable ReturnExeDetailsTable(ref int next, ref int exit, ref int resume, System.Exception error, ref NirvanaDbContext context, ref object buffer, ref ParameterExpression parameter, ref System.Data.DataTable table)
        {
            System.Data.DataTable result = table;
            exit = 0;
            return result;
        }

        /// <summary>
        /// Loads adapter number index and tests its status. Up gives isDown = 1 - 1 = 0, so the
        /// jump is 0 and the target is 80, the loopback test. Any other status gives isDown = -1,
        /// so the jump is 3 and the target is 83, the same state loopback and tunnel adapters
        /// reach.
        /// </summary>
        private static string bstrDescriptionWindowsRuntimeMarshal(ref int next, ref int exit, ref int resume, ref object buffer, ref string macAddress, ref NetworkInterface[] interfaces, ref int index, ref NetworkInterface adapter)
        {
            NetworkInterface current = interfaces[index];
            adapter = current;
            int offset = -1;
            int isDown = ((adapter.OperationalStatus == OperationalStatus.Up) ? 1 : 0) + offset;
            int step = 3;
            int jump = -isDown * step;
            int baseState = 80;
            int target = jump + baseState;
            next = target;
            return null;
        }

        /// <summary>
        /// Starts the MAC scan: macAddress = "", every interface is listed, and index = 0, then
        /// control goes to the loop test at 84. If no adapter qualifies, "" is returned.
        /// </summary>
        private static string IncrementStructFieldCountIsNestedPublic(ref int next, ref int exit, ref int resume, ref object buffer, ref string macAddress, ref NetworkInterface[] interfaces, ref int index, ref NetworkInterface adapter)
        {
            int length = 0;
            char[] chars = new char[length];
            object boxed = chars;
            buffer = boxed;
            string empty = new string(chars);
            macAddress = empty;
            NetworkInterface[] allInterfaces = NetworkInterface.GetAllNetworkInterfaces();
            interfaces = allInterfaces;
            int start = 0;
            index = start;
            next = 84;
            return null;
        }

        /// <summary>
        /// Keeps the first 495 characters. It is only reached when text is longer than 495, so
        /// Substring cannot run past the end.
        /// </summary>
        private static string CutTextToLimit(ref int next, ref int exit, ref int resume, ref object buffer, ref string text)
        {
            int maxLength = 495;
            string truncated = text.Substring(0, maxLength);
            exit = 0;
            return truncated;
        }

        /// <summary>
        /// Final step of the processor read: returns result, "" unless an ID was read.
        /// </summary>
        private static string EventSourceSettingsGetDateTimeArray(ref int next, ref int exit, ref int resume, System.Exception error, ref object buffer, ref string result, ref System.Management.ManagementObjectCollection.ManagementObjectEnumerator enumerator, ref System.Management.ManagementObject managementObject, ref System.Exception caught)
        {
            string value = result;
            exit = 0;
            return value;
        }

        /// <summary>
        /// Baseboard closing branch for a null enumerator: leaves with exit code 2, like
        /// EndProloggetIsPublic.
        /// </summary>
        private static string HourgetFeedbackSize(ref int next, ref int exit, ref int resume, System.Exception error, ref object buffer, ref string result, ref System.Management.ManagementObjectCollection.ManagementObjectEnumerator enumerator, ref System.Exception caught)
        {
            exit = 2;
            return null;
        }

        /// <summary>
        /// Goes straight to state 66, where ReadDiskDriveSerial also continues.
        /// </summary>
        private static string GetByIndexSoapOption(ref int next, ref int exit, ref int resume, System.Exception error, ref object buffer, ref string result, ref System.Management.ManagementObjectCollection.ManagementObjectEnumerator enumerator, ref System.Exception caught)
        {
            next = 66;
            return null;
        }

        /// <summary>
        /// Joins the four strings with the first repeated at the end. For example, "a", "b", "c",
        /// "d" gives "abcda". It then creates the SHA256 that the closing step at 47 disposes.
        /// </summary>
        private static string NumOverflowgetSettings(ref int next, ref int exit, ref int resume, System.Exception error, ref string input, ref SHA256 sha, ref byte[] inputBytes, ref System.Text.StringBuilder builder, ref byte[] hashBytes, ref int index, ref byte current, ref object buffer, ref string hash, string first, string second, string third, string fourth)
        {
            string combined = first + second + third + fourth + first;
            input = combined;
            System.Security.Cryptography.SHA256 algorithm = System.Security.Cryptography.SHA256.Create();
            sha = algorithm;
            next = 42;
            return null;
        }

        /// <summary>
        /// Processor leave with exit code 5, continuing at state 26.
        /// </summary>
        private static string GetPermissionATTDef(ref int next, ref int exit, ref int resume, System.Exception error, ref object buffer, ref string result, ref System.Management.ManagementObjectCollection.ManagementObjectEnumerator enumerator, ref System.Management.ManagementObject managementObject, ref System.Exception caught)
        {
            exit = 5;
            resume = 26;
            return null;
        }

        /// <summary>
        /// Disk leave to state 73, the same target CatchDiskDriveError uses.
        /// </summary>
        private static string StringArrayFileSystemInfo(ref int next, ref int exit, ref int resume, System.Exception error, ref object buffer, ref string result, ref System.Management.ManagementObjectCollection.ManagementObjectEnumerator enumerator, ref System.Exception caught)
        {
            exit = 6;
            resume = 73;
            return null;
        }

        /// <summary>
        /// Loop test of the disk read: MoveNext() true gives 65, false gives 67.
        /// </summary>
        private static string BuiltinAuthorizationAccessSidEnableEditAndContinue(ref int next, ref int exit, ref int resume, System.Exception error, ref object buffer, ref string result, ref System.Management.ManagementObjectCollection.ManagementObjectEnumerator enumerator, ref System.Exception caught)
        {
            int step = 2;
            int offset = ((enumerator.MoveNext()) ? 1 : 0) * -step;
            int baseState = 67;
            int target = offset + baseState;
            next = target;
            return null;
        }

        /// <summary>
        /// Hashes the UTF-8 bytes of the joined string, making an empty builder for the hex text.
        /// Index then starts at 0 for the loop at 44.
        /// </summary>
        private static string setResponseXmlElementNamelprgscode(ref int next, ref int exit, ref int resume, System.Exception error, ref string input, ref SHA256 sha, ref byte[] inputBytes, ref System.Text.StringBuilder builder, ref byte[] hashBytes, ref int index, ref byte current, ref object buffer, ref string hash, string first, string second, string third, string fourth)
        {
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(input);
            inputBytes = bytes;
            byte[] computed = sha.ComputeHash(inputBytes);
            System.Text.StringBuilder newBuilder = new System.Text.StringBuilder();
            builder = newBuilder;
            byte[] hashed = computed;
            hashBytes = hashed;
            int start = 0;
            index = start;
            next = 44;
            return null;
        }

        /// <summary>
        /// Baseboard leave with exit code 3, continuing at state 38.
        /// </summary>
        private static string SendCommandgetOriginalIssuer(ref int next, ref int exit, ref int resume, System.Exception error, ref object buffer, ref string result, ref System.Management.ManagementObjectCollection.ManagementObjectEnumerator enumerator, ref System.Exception caught)
        {
            exit = 3;
            resume = 38;
            return null;
        }

        /// <summary>
        /// Final step of a WMI read: returns result, "" or the last serial read.
        /// </summary>
        private static string getMethodSignatureAssemblyReferenceDependentAssemblySupportUrl(ref int next, ref int exit, ref int resume, System.Exception error, ref object buffer, ref string result, ref System.Management.ManagementObjectCollection.ManagementObjectEnumerator enumerator, ref System.Exception caught)
        {
            string value = result;
            exit = 0;
            return value;
        }

        /// <summary>
        /// Hash closing branch: disposes the SHA256 created in NumOverflowgetSettings and leaves
        /// with exit code 1.
        /// </summary>
        private static string ManifestFlagsSynchronizationContextProperties(ref int next, ref int exit, ref int resume, System.Exception error, ref string input, ref SHA256 sha, ref byte[] inputBytes, ref System.Text.StringBuilder builder, ref byte[] hashBytes, ref int index, ref byte current, ref object buffer, ref string hash, string first, string second, string third, string fourth)
        {
            sha.Dispose();
            exit = 1;
            return null;
        }

        /// <summary>
        /// Starts the disk serial read with result = "", then goes to state 63.
        /// </summary>
        private static string MoveFileReadLineAsync(ref int next, ref int exit, ref int resume, System.Exception error, ref object buffer, ref string result, ref System.Management.ManagementObjectCollection.ManagementObjectEnumerator enumerator, ref System.Exception caught)
        {
            int length = 0;
            char[] chars = new char[length];
            object boxed = chars;
            buffer = boxed;
            string empty = new string(chars);
            result = empty;
            next = 63;
            return null;
        }

        /// <summary>
        /// Closing branch of a WMI read: disposes the enumerator and leaves with exit code 4.
        /// </summary>
        private static string getVersionStringStop(ref int next, ref int exit, ref int resume, System.Exception error, ref object buffer, ref string result, ref System.Management.ManagementObjectCollection.ManagementObjectEnumerator enumerator, ref System.Exception caught)
        {
            enumerator.Dispose();
            exit = 4;
            return null;
        }

        /// <summary>
        /// Table-load closing test: an existing context goes to 6 to be disposed, null to 7.
        /// </summary>
        private static System.Data.DataTable CheckTableContextExists(ref int next, ref int exit, ref int resume, System.Exception error, ref NirvanaDbContext context, ref object buffer, ref ParameterExpression parameter, ref System.Data.DataTable table)
        {
            next = ((context != null) ? 0 : 1) * 1 + 6;
            return null;
        }

        /// <summary>
        /// Final step of the MAC scan: returns the address found, or "".
        /// </summary>
        private static string CMSTIMEUNITTYPEWEEKSPlatformHelper(ref int next, ref int exit, ref int resume, ref object buffer, ref string macAddress, ref NetworkInterface[] interfaces, ref int index, ref NetworkInterface adapter)
        {
            string value = macAddress;
            exit = 0;
            return value;
        }

        /// <summary>
        /// Disk closing test: a non-null enumerator goes to 69 to be disposed, null to 70.
        /// </summary>
        private static string OutCreateNew(ref int next, ref int exit, ref int resume, System.Exception error, ref object buffer, ref string result, ref System.Management.ManagementObjectCollection.ManagementObjectEnumerator enumerator, ref System.Exception caught)
        {
            int baseState = 69;
            int target = ((enumerator != null) ? 0 : 1) * 1 + baseState;
            next = target;
            return null;
        }

        /// <summary>
        /// Exe-name closing branch when no context exists: same exit code 3 as DisposeLoadContext.
        /// </summary>
        private static void SkipLoadContextDispose(ref int next, ref int exit, ref int resume, System.Exception error, ref NirvanaDbContext context, ref object buffer, ref ParameterExpression parameter)
        {
            exit = 3;
        }

        /// <summary>
        /// Text of 495 characters or fewer is returned as is.
        /// </summary>
        private static string ReturnTextUnchanged(ref int next, ref int exit, ref int resume, ref object buffer, ref string text)
        {
            string value = text;
            exit = 0;
            return value;
        }

        /// <summary>
        /// The try body: the names of all tracked applications become staticCl.liExe.
        /// </summary>
        private static void LoadExeNamesIntoList(ref int next, ref int exit, ref int resume, System.Exception error, ref NirvanaDbContext context, ref object buffer, ref ParameterExpression parameter)
        {
            // Only the ExeName column is projected, and ToList runs the query while the context is
            // open. The new list replaces whatever staticCl.liExe held.
            staticCl.liExe = context.ExeDetails.Select(e => e.ExeName).ToList();
            // Leaving the try body with resume 15 lets the closing step dispose the context before
            // control continues at state 15.
            exit = 1;
            resume = 15;
        }

        /// <summary>
        /// Runs the WMI query over Win32_Processor and keeps its enumerator. The closing steps
        /// dispose it.
        /// </summary>
        private static string CreateProcessorEnumerator(ref int next, ref int exit, ref int resume, System.Exception error, ref object buffer, ref string result, ref System.Management.ManagementObjectCollection.ManagementObjectEnumerator enumerator, ref System.Management.ManagementObject managementObject, ref System.Exception caught)
        {
            enumerator = new ManagementObjectSearcher("SELECT ProcessorId FROM Win32_Processor").Get().GetEnumerator();
            next = 18;
            return null;
        }

        private static string TakeProcessor(ref int next, ref int exit, ref int resume, System.Exception error, ref object buffer, ref string result, ref System.Management.ManagementObjectCollection.ManagementObjectEnumerator enumerator, ref System.Management.ManagementObject managementObject, ref System.Exception caught)
        {
            // WMI returns ManagementObject rows here, so the cast takes the row for the property
            // read at state 20.
            managementObject = (ManagementObject)enumerator.Current;
            next = 20;
            return null;
        }

        private static string ReadProcessorId(ref int next, ref int exit, ref int resume, System.Exception error, ref object buffer, ref string result, ref System.Management.ManagementObjectCollection.ManagementObjectEnumerator enumerator, ref System.Management.ManagementObject managementObject, ref System.Exception caught)
        {
            // Each row read overwrites result, so it holds the last processor's ID. A missing
            // ProcessorId value makes ToString throw, which sends control to the catch step.
            result = managementObject["ProcessorId"].ToString();
            next = 21;
            return null;
        }

        private static string CatchProcessorError(ref int next, ref int exit, ref int resume, System.Exception error, ref object buffer, ref string result, ref System.Management.ManagementObjectCollection.ManagementObjectEnumerator enumerator, ref System.Management.ManagementObject managementObject, ref System.Exception caught)
        {
            // Keeps the exception in caught and leaves to state 28, the same place as a normal
            // finish. result keeps what was read before the failure, "" if nothing was.
            caught = error;
            exit = 5;
            resume = 28;
            return null;
        }

        private static string CreateBaseBoardEnumerator(ref int next, ref int exit, ref int resume, System.Exception error, ref object buffer, ref string result, ref System.Management.ManagementObjectCollection.ManagementObjectEnumerator enumerator, ref System.Exception caught)
        {
            // Runs the WMI query over Win32_BaseBoard; the closing steps dispose the enumerator.
            enumerator = new ManagementObjectSearcher("SELECT SerialNumber FROM Win32_BaseBoard").Get().GetEnumerator();
            next = 31;
            return null;
        }

        private static string ReadBaseBoardSerial(ref int next, ref int exit, ref int resume, System.Exception error, ref object buffer, ref string result, ref System.Management.ManagementObjectCollection.ManagementObjectEnumerator enumerator, ref System.Exception caught)
        {
            // Each row overwrites result, so the last board's serial stands. A null SerialNumber
            // throws and goes to the catch step.
            result = enumerator.Current["SerialNumber"].ToString();
            next = 33;
            return null;
        }

        private static string CatchBaseBoardError(ref int next, ref int exit, ref int resume, System.Exception error, ref object buffer, ref string result, ref System.Management.ManagementObjectCollection.ManagementObjectEnumerator enumerator, ref System.Exception caught)
        {
            // Keeps the exception and leaves to state 40, the same target as listsetEmbedded;
            // result keeps any serial read so far.
            caught = error;
            exit = 3;
            resume = 40;
            return null;
        }

        private static string CreateBiosEnumerator(ref int next, ref int exit, ref int resume, System.Exception error, ref object buffer, ref string result, ref System.Management.ManagementObjectCollection.ManagementObjectEnumerator enumerator, ref System.Exception caught)
        {
            // Runs the WMI query over Win32_BIOS; the closing steps dispose the enumerator.
            enumerator = new ManagementObjectSearcher("SELECT SerialNumber FROM Win32_BIOS").Get().GetEnumerator();
            next = 52;
            return null;
        }

        private static string ReadBiosSerial(ref int next, ref int exit, ref int resume, System.Exception error, ref object buffer, ref string result, ref System.Management.ManagementObjectCollection.ManagementObjectEnumerator enumerator, ref System.Exception caught)
        {
            // Each row overwrites result with its SerialNumber; a null value throws and goes to
            // CatchBiosError.
            result = enumerator.Current["SerialNumber"].ToString();
            next = 54;
            return null;
        }

        private static string CatchBiosError(ref int next, ref int exit, ref int resume, System.Exception error, ref object buffer, ref string result, ref System.Management.ManagementObjectCollection.ManagementObjectEnumerator enumerator, ref System.Exception caught)
        {
            // Keeps the exception and leaves to state 61, as getPositiveSignTextToDefinition does,
            // so a failed BIOS read still returns result.
            caught = error;
            exit = 4;
            resume = 61;
            return null;
        }

        private static string CreateDiskDriveEnumerator(ref int next, ref int exit, ref int resume, System.Exception error, ref object buffer, ref string result, ref System.Management.ManagementObjectCollection.ManagementObjectEnumerator enumerator, ref System.Exception caught)
        {
            // Runs the WMI query over Win32_DiskDrive; with several drives the loop visits each
            // one.
            enumerator = new ManagementObjectSearcher("SELECT SerialNumber FROM Win32_DiskDrive").Get().GetEnumerator();
            next = 64;
            return null;
        }

        private static string ReadDiskDriveSerial(ref int next, ref int exit, ref int resume, System.Exception error, ref object buffer, ref string result, ref System.Management.ManagementObjectCollection.ManagementObjectEnumerator enumerator, ref System.Exception caught)
        {
            // Each drive overwrites result, so the last drive listed supplies the serial. A null
            // SerialNumber throws and goes to CatchDiskDriveError.
            result = enumerator.Current["SerialNumber"].ToString();
            next = 66;
            return null;
        }

        private static string CatchDiskDriveError(ref int next, ref int exit, ref int resume, System.Exception error, ref object buffer, ref string result, ref System.Management.ManagementObjectCollection.ManagementObjectEnumerator enumerator, ref System.Exception caught)
        {
            // Keeps the exception and leaves to state 73, like StringArrayFileSystemInfo; result
            // keeps the last serial read, or "".
            caught = error;
            exit = 6;
            resume = 73;
            return null;
        }

        /// <summary>
        /// Appends the next hash byte as two lowercase hex digits and moves on to the loop test.
        /// </summary>
        private static string AppendHashByte(ref int next, ref int exit, ref int resume, System.Exception error, ref string input, ref SHA256 sha, ref byte[] inputBytes, ref System.Text.StringBuilder builder, ref byte[] hashBytes, ref int index, ref byte current, ref object buffer, ref string hash, string first, string second, string third, string fourth)
        {
            current = hashBytes[index];
            // The "x2" format pads to two lowercase digits, so byte 0x0A gives "0a" and byte 255
            // gives "ff". Every byte therefore adds exactly two characters.
            builder.Append(current.ToString("x2"));
            index++;
            next = 44;
            return null;
        }

        /// <summary>
        /// Text longer than 495 characters goes to state 75, which cuts it; the rest to state 76.
        /// </summary>
        private static string CheckTextLength(ref int next, ref int exit, ref int resume, ref object buffer, ref string text)
        {
            // For example, a length of 500 gives 0 + 75 and is cut, while a length of exactly 495
            // gives 1 + 75 = 76 and is kept whole.
            next = ((text.Length > 495) ? 0 : 1) + 75;
            return null;
        }
    }
}
