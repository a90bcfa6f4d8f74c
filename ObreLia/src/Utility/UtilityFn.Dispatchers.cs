using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Management;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Security.Cryptography;
using System.Text;
using ObreLia.EF;
using unsafe IdleStep = delegate*<ref int, ref int, ref int, ref long, ref ObreLia.GraphRelatedFn.LASTINPUTINFO, ref ulong, int>;
using unsafe RoundUpStep = delegate*<ref int, ref int, ref int, ref System.TimeSpan, ref double, ref double, ref System.DateTime, int, System.DateTime>;
using unsafe RoundStep = delegate*<ref int, ref int, ref int, ref System.DateTime, System.DateTime>;
using unsafe ContainsStep = delegate*<ref int, ref int, ref int, string, string, bool>;
using unsafe IdentityStep = delegate*<ref int, ref int, ref int, ref string, ref string, ref string, ref string, string>;
using unsafe TextStep = delegate*<ref int, ref int, ref int, ref object, ref string, string>;
using unsafe TableStep = delegate*<ref int, ref int, ref int, System.Exception, ref ObreLia.EF.NirvanaDbContext, ref object, ref System.Linq.Expressions.ParameterExpression, ref System.Data.DataTable, System.Data.DataTable>;
using unsafe LoadStep = delegate*<ref int, ref int, ref int, System.Exception, ref ObreLia.EF.NirvanaDbContext, ref object, ref System.Linq.Expressions.ParameterExpression, void>;
using unsafe WmiObjectStep = delegate*<ref int, ref int, ref int, System.Exception, ref object, ref string, ref System.Management.ManagementObjectCollection.ManagementObjectEnumerator, ref System.Management.ManagementObject, ref System.Exception, string>;
using unsafe WmiStep = delegate*<ref int, ref int, ref int, System.Exception, ref object, ref string, ref System.Management.ManagementObjectCollection.ManagementObjectEnumerator, ref System.Exception, string>;
using unsafe HashStep = delegate*<ref int, ref int, ref int, System.Exception, ref string, ref System.Security.Cryptography.SHA256, ref byte[], ref System.Text.StringBuilder, ref byte[], ref int, ref byte, ref object, ref string, string, string, string, string, string>;
using unsafe MacStep = delegate*<ref int, ref int, ref int, ref object, ref string, ref System.Net.NetworkInformation.NetworkInterface[], ref int, ref System.Net.NetworkInformation.NetworkInterface, string>;

namespace ObreLia.Utility
{
    // The init method and the dispatchers that run UtilityFn's steps (UtilityFn.cs). Each dispatcher
    // starts at its family's entry state and calls table[state] until a step sets its return code;
    // before each call the exit code is reset to -1, which no step sets.
    public static unsafe partial class UtilityFn
    {
        /// <summary>
        /// The index is the state number that steps set in next. Each entry is stored through its
        /// family's function-pointer type, and the dispatcher must cast it back to that same type,
        /// because calling through a mismatched signature is undefined. Every state a step chooses
        /// must stay below 86.
        /// </summary>
        private static void InitStateTable()
        {
            nint[] table = new nint[86];
            table[0] = (nint)(IdleStep)(&ComputeIdleMinutes);
            table[1] = (nint)(RoundUpStep)(&AddMinutesToNextInterval);
            table[2] = (nint)(RoundStep)(&DropSecondsAndMilliseconds);
            table[3] = (nint)(TableStep)(&OpenTableContext);
            table[4] = (nint)(TableStep)(&FillExeDetailsTable);
            table[5] = (nint)(TableStep)(&CheckTableContextExists);
            table[6] = (nint)(TableStep)(&DisposeTableContext);
            table[7] = (nint)(TableStep)(&SkipTableContextDispose);
            table[8] = (nint)(TableStep)(&ReturnExeDetailsTable);
            table[9] = (nint)(ContainsStep)(&MatchIgnoringCase);
            table[10] = (nint)(LoadStep)(&OpenLoadContext);
            table[11] = (nint)(LoadStep)(&LoadExeNamesIntoList);
            table[12] = (nint)(LoadStep)(&CheckLoadContextExists);
            table[13] = (nint)(LoadStep)(&DisposeLoadContext);
            table[14] = (nint)(LoadStep)(&SkipLoadContextDispose);
            table[15] = (nint)(LoadStep)(&EndLoadExeNames);
            table[16] = (nint)(WmiObjectStep)(&ToTupleIsSerializable);
            table[17] = (nint)(WmiObjectStep)(&CreateProcessorEnumerator);
            table[18] = (nint)(WmiObjectStep)(&GetZoneAndOrigingetKeyFile);
            table[19] = (nint)(WmiObjectStep)(&TakeProcessor);
            table[20] = (nint)(WmiObjectStep)(&ReadProcessorId);
            table[21] = (nint)(WmiObjectStep)(&AssemblyAttributesGoHereMFromAsync);
            table[22] = (nint)(WmiObjectStep)(&GetPermissionATTDef);
            table[23] = (nint)(WmiObjectStep)(&WinWindowsTimeSpanTokenizer);
            table[24] = (nint)(WmiObjectStep)(&UnsafeInterfacesResourceReader);
            table[25] = (nint)(WmiObjectStep)(&AssignPrimaryTokenDirectoryInfo);
            table[26] = (nint)(WmiObjectStep)(&RestrictedMemberAccessgetDateSeparator);
            table[27] = (nint)(WmiObjectStep)(&CatchProcessorError);
            table[28] = (nint)(WmiObjectStep)(&EventSourceSettingsGetDateTimeArray);
            table[29] = (nint)(WmiStep)(&getModegetActualValue);
            table[30] = (nint)(WmiStep)(&CreateBaseBoardEnumerator);
            table[31] = (nint)(WmiStep)(&getMaxDegreeOfParallelismHashMembershipCondition);
            table[32] = (nint)(WmiStep)(&ReadBaseBoardSerial);
            table[33] = (nint)(WmiStep)(&ColorStoreOperationMetadataProperty);
            table[34] = (nint)(WmiStep)(&SendCommandgetOriginalIssuer);
            table[35] = (nint)(WmiStep)(&SecuritySafeCriticalAttributePOLICYAUDITLOGADMIN);
            table[36] = (nint)(WmiStep)(&getVersionStringStop);
            table[37] = (nint)(WmiStep)(&MessageEndOAVariantLib);
            table[38] = (nint)(WmiStep)(&listsetEmbedded);
            table[39] = (nint)(WmiStep)(&CatchBaseBoardError);
            table[40] = (nint)(WmiStep)(&StringIdsgetIsSpecialName);
            table[41] = (nint)(HashStep)(&NumOverflowgetSettings);
            table[42] = (nint)(HashStep)(&setResponseXmlElementNamelprgscode);
            table[43] = (nint)(HashStep)(&AppendHashByte);
            table[44] = (nint)(HashStep)(&CompactOnceNestedPrivate);
            table[45] = (nint)(HashStep)(&SetAttributeSerialize);
            table[46] = (nint)(HashStep)(&UserProtectedgetAutoFlush);
            table[47] = (nint)(HashStep)(&ManifestFlagsSynchronizationContextProperties);
            table[48] = (nint)(HashStep)(&StoreSubcategoryEnumerationDynamicPartitionerForIList);
            table[49] = (nint)(HashStep)(&getAceFlagsdwHighDateTime);
            table[50] = (nint)(WmiStep)(&EmptyReadOnlyDictionaryInternalAsyncDispatchMessage);
            table[51] = (nint)(WmiStep)(&CreateBiosEnumerator);
            table[52] = (nint)(WmiStep)(&BrowserHomeDiscretionaryAclPresent);
            table[53] = (nint)(WmiStep)(&ReadBiosSerial);
            table[54] = (nint)(WmiStep)(&UrlIdentityPermissionStoreCategoryInstanceEnumeration);
            table[55] = (nint)(WmiStep)(&KerbTicketLogonForegroundColor);
            table[56] = (nint)(WmiStep)(&IsMarshalByRefImportAsArm);
            table[57] = (nint)(WmiStep)(&EndProloggetIsPublic);
            table[58] = (nint)(WmiStep)(&HourgetFeedbackSize);
            table[59] = (nint)(WmiStep)(&getPositiveSignTextToDefinition);
            table[60] = (nint)(WmiStep)(&CatchBiosError);
            table[61] = (nint)(WmiStep)(&ContainerInheritEnableProperty);
            table[62] = (nint)(WmiStep)(&MoveFileReadLineAsync);
            table[63] = (nint)(WmiStep)(&CreateDiskDriveEnumerator);
            table[64] = (nint)(WmiStep)(&GetByIndexSoapOption);
            table[65] = (nint)(WmiStep)(&ReadDiskDriveSerial);
            table[66] = (nint)(WmiStep)(&BuiltinAuthorizationAccessSidEnableEditAndContinue);
            table[67] = (nint)(WmiStep)(&SoapDateAbs);
            table[68] = (nint)(WmiStep)(&OutCreateNew);
            table[69] = (nint)(WmiStep)(&LdindRgetCLRSurrogateSection);
            table[70] = (nint)(WmiStep)(&InternalParseTypeEgetDate);
            table[71] = (nint)(WmiStep)(&StringArrayFileSystemInfo);
            table[72] = (nint)(WmiStep)(&CatchDiskDriveError);
            table[73] = (nint)(WmiStep)(&getMethodSignatureAssemblyReferenceDependentAssemblySupportUrl);
            table[74] = (nint)(TextStep)(&CheckTextLength);
            table[75] = (nint)(TextStep)(&CutTextToLimit);
            table[76] = (nint)(TextStep)(&ReturnTextUnchanged);
            table[77] = (nint)(IdentityStep)(&RuntimeImageVersionDoesDefinitionMatchReference);
            table[78] = (nint)(MacStep)(&IncrementStructFieldCountIsNestedPublic);
            table[79] = (nint)(MacStep)(&bstrDescriptionWindowsRuntimeMarshal);
            table[80] = (nint)(MacStep)(&UnlockRegionReleaseFuncDesc);
            table[81] = (nint)(MacStep)(&JulianCenturiesgetFrameworkName);
            table[82] = (nint)(MacStep)(&DescriptionMetadataIconFilegetConstructor);
            table[83] = (nint)(MacStep)(&setLabelPublicKeyToken);
            table[84] = (nint)(MacStep)(&DirectoryObjectSecurityIsLeapYear);
            table[85] = (nint)(MacStep)(&CMSTIMEUNITTYPEWEEKSPlatformHelper);
            // Published only after all 86 entries are set.
            stateTable = table;
        }

        /// <summary>Whole minutes since the last keyboard or mouse input (state 0).</summary>
        public static int IdleMinutes()
        {
            // Locals that several steps share are passed by ref, so their values carry from one
            // step to the next.
            int next = 0, exit = -1, resume = 0;
            long uptime = 0;
            ObreLia.GraphRelatedFn.LASTINPUTINFO lastInput = default;
            ulong lastInputTick = 0;
            while (true)
            {
                // Steps that only move on leave exit at -1 and set next. Only a step that sets the
                // family's return code ends the loop.
                exit = -1;
                int value = ((IdleStep)stateTable[next])(ref next, ref exit, ref resume, ref uptime, ref lastInput, ref lastInputTick);
                if (exit == 0)
                    return value;
            }
        }

        /// <summary>The next multiple of <paramref name="minutes"/> minutes after midnight, always later than <paramref name="time"/> (state 1; its return code is 2).</summary>
        public static DateTime RoundUpToNextInterval(DateTime time, int minutes)
        {
            // Example with minutes 15: 10:07 gives 10:15, and 10:15 gives 10:30, because the
            // result is always strictly later.
            int next = 1, exit = -1, resume = 0;
            TimeSpan timeOfDay = default;
            double remainder = 0, minutesToAdd = 0;
            while (true)
            {
                exit = -1;
                DateTime value = ((RoundUpStep)stateTable[next])(ref next, ref exit, ref resume, ref timeOfDay, ref remainder, ref minutesToAdd, ref time, minutes);
                if (exit == 2)
                    return value;
            }
        }

        /// <summary>The time without its seconds and milliseconds (state 2).</summary>
        public static DateTime RoundDateTime(DateTime value)
        {
            // Example: 10:07:42.500 becomes 10:07:00.000.
            int next = 2, exit = -1, resume = 0;
            while (true)
            {
                exit = -1;
                DateTime result = ((RoundStep)stateTable[next])(ref next, ref exit, ref resume, ref value);
                if (exit == 0)
                    return result;
            }
        }

        /// <summary>Whether <paramref name="text"/> contains <paramref name="value"/>, ignoring case (state 9).</summary>
        public static bool ContainsIgnoreCase(string text, string value)
        {
            int next = 9, exit = -1, resume = 0;
            while (true)
            {
                exit = -1;
                bool result = ((ContainsStep)stateTable[next])(ref next, ref exit, ref resume, text, value);
                if (exit == 0)
                    return result;
            }
        }

        /// <summary>The text cut to its first 495 characters when longer (states 74-76).</summary>
        public static string LimitTo495Characters(string text)
        {
            // A 600-character text comes back as its first 495 characters; text of 495 or fewer is
            // returned as it is. buffer carries working state across states 74-76.
            int next = 74, exit = -1, resume = 0;
            object buffer = null;
            while (true)
            {
                exit = -1;
                string result = ((TextStep)stateTable[next])(ref next, ref exit, ref resume, ref buffer, ref text);
                if (exit == 0)
                    return result;
            }
        }

        /// <summary>The machine's identity: the SHA-256 of its hardware ids and name (state 77).</summary>
        public static string GetMachineIdentity()
        {
            int next = 77, exit = -1, resume = 0;
            // The four parts of the identity start null and are filled by the steps through these
            // refs.
            string secondId = null, thirdId = null, machineName = null, fourthId = null;
            while (true)
            {
                exit = -1;
                string result = ((IdentityStep)stateTable[next])(ref next, ref exit, ref resume, ref secondId, ref thirdId, ref machineName, ref fourthId);
                if (exit == 0)
                    return result;
            }
        }

        /// <summary>The address of the first adapter that is up and neither loopback nor tunnel, or "" (states 78-85).</summary>
        public static string GetMacAddress()
        {
            // index and adapter persist across states 78-85, so the adapter loop resumes where the
            // previous step left it.
            int next = 78, exit = -1, resume = 0, index = 0;
            object buffer = null;
            string macAddress = null;
            NetworkInterface[] interfaces = null;
            NetworkInterface adapter = null;
            while (true)
            {
                exit = -1;
                string result = ((MacStep)stateTable[next])(ref next, ref exit, ref resume, ref buffer, ref macAddress, ref interfaces, ref index, ref adapter);
                if (exit == 0)
                    return result;
            }
        }

        /// <summary>
        /// Every ExeDetails row as a six-column table (states 3-8): 3 opens the context, 4 (the try)
        /// fills the table and leaves (10) for 8, through the finally 5-7 that disposes the context
        /// and ends with 9.
        /// </summary>
        public static DataTable GetExeDetailsTable()
        {
            int next = 3, exit = -1, resume = 0, afterFinally = 0;
            NirvanaDbContext context = null;
            object buffer = null;
            ParameterExpression parameter = null;
            DataTable table = null;
            Exception pending = null;
            while (true)
            {
                // The running state is saved before the call because the step rewrites next. The
                // catch filter must test the state that ran, not the one it chose.
                int state = next;
                exit = -1;
                DataTable result;
                try
                {
                    // The exception argument is always null here. A caught exception is held in
                    // pending and rethrown by this loop instead.
                    result = ((TableStep)stateTable[state])(ref next, ref exit, ref resume, null, ref context, ref buffer, ref parameter, ref table);
                }
                catch (Exception thrown) when (state == 4)
                {
                    // Held until the finally ends with code 9, so the context is disposed first;
                    // then it is rethrown with its original stack trace.
                    pending = thrown;
                    next = 5;
                    continue;
                }
                if (exit == 0)
                    return result;
                if (exit == 10)
                {
                    // Code 10 is a leave. resume holds where to continue once the finally 5-7 has
                    // run.
                    afterFinally = resume;
                    next = 5;
                }
                else if (exit == 9)
                {
                    // At the end of the finally, a pending exception wins over the saved leave
                    // target.
                    if (pending != null)
                        ExceptionDispatchInfo.Capture(pending).Throw();
                    next = afterFinally;
                }
            }
        }

        /// <summary>
        /// Loads the names of the tracked applications into staticCl.liExe (states 10-15): 10 opens
        /// the context, 11 (the try) loads and leaves (1) for 15, through the finally 12-14 that
        /// disposes the context and ends with 3.
        /// </summary>
        public static void LoadExeNames()
        {
            int next = 10, exit = -1, resume = 0, afterFinally = 0;
            NirvanaDbContext context = null;
            object buffer = null;
            ParameterExpression parameter = null;
            Exception pending = null;
            while (true)
            {
                // Same structure as GetExeDetailsTable. Here the try is state 11, the leave code
                // is 1 and the end-of-finally code is 3.
                int state = next;
                exit = -1;
                try
                {
                    ((LoadStep)stateTable[state])(ref next, ref exit, ref resume, null, ref context, ref buffer, ref parameter);
                }
                catch (Exception thrown) when (state == 11)
                {
                    pending = thrown;
                    next = 12;
                    continue;
                }
                if (exit == 0)
                    return;
                if (exit == 1)
                {
                    afterFinally = resume;
                    next = 12;
                }
                else if (exit == 3)
                {
                    if (pending != null)
                        ExceptionDispatchInfo.Capture(pending).Throw();
                    next = afterFinally;
                }
            }
        }

        /// <summary>
        /// The SHA-256 of the values as lowercase hex (states 41-49): 41 creates the hash object, 42-45
        /// (the using's try) hash and leave (4) for 49, through the finally 46-48 that disposes it and
        /// ends with 1. The steps hash the first four values, the first of them twice; the fifth is
        /// not part of the hash.
        /// </summary>
        private static string GetLibStatisticsReadChars(string first, string second, string third, string fourth, string fifth)
        {
            // The result has 64 lowercase hex characters: 32 hash bytes at two characters each.
            // index and current carry the byte loop's position between steps.
            int next = 41, exit = -1, resume = 0, afterFinally = 0, index = 0;
            string input = null, hash = null;
            SHA256 sha = null;
            byte[] inputBytes = null, hashBytes = null;
            StringBuilder builder = null;
            byte current = 0;
            object buffer = null;
            Exception pending = null;
            while (true)
            {
                int state = next;
                exit = -1;
                string result;
                try
                {
                    result = ((HashStep)stateTable[state])(ref next, ref exit, ref resume, null, ref input, ref sha, ref inputBytes, ref builder, ref hashBytes, ref index, ref current, ref buffer, ref hash, first, second, third, fourth);
                }
                catch (Exception thrown) when (state >= 42 && state <= 45)
                {
                    pending = thrown;
                    next = 46;
                    continue;
                }
                if (exit == 0)
                    return result;
                if (exit == 4)
                {
                    afterFinally = resume;
                    next = 46;
                }
                else if (exit == 1)
                {
                    if (pending != null)
                        ExceptionDispatchInfo.Capture(pending).Throw();
                    next = afterFinally;
                }
            }
        }

        // The four WMI look-ups share one shape: result = ""; try { foreach (object in a searcher's
        // results) {...} } catch (Exception) {} return result. The foreach's finally disposes the
        // enumerator; an exception in the foreach runs that finally, then the catch step, which leaves
        // for the return step.

        /// <summary>The processor id (states 16-28; leave 5, end of finally 3).</summary>
        private static string setMonitoringIsEnabledCANOF()
        {
            int next = 16, exit = -1, resume = 0, afterFinally = 0;
            object buffer = null;
            string result = null;
            ManagementObjectCollection.ManagementObjectEnumerator enumerator = null;
            ManagementObject managementObject = null;
            Exception caught = null, error = null;
            while (true)
            {
                int state = next;
                exit = -1;
                string value;
                try
                {
                    value = ((WmiObjectStep)stateTable[state])(ref next, ref exit, ref resume, error, ref buffer, ref result, ref enumerator, ref managementObject, ref caught);
                }
                catch (Exception thrown) when (state >= 17 && state <= 26)
                {
                    // error is handed to later steps as the caught exception. afterFinally points
                    // the end of the foreach's finally at the catch step.
                    error = thrown;
                    afterFinally = 27;
                    // A throw inside the foreach (18-22) runs the finally at 23 first, to dispose
                    // the enumerator. Outside the foreach it goes straight to the catch step.
                    next = state >= 18 && state <= 22 ? 23 : 27;
                    continue;
                }
                if (exit == 0)
                    return value;
                if (exit == 5)
                {
                    afterFinally = resume;
                    // A leave from inside the foreach passes through the finally at 23 before
                    // reaching resume; from elsewhere it jumps to resume directly.
                    next = state >= 18 && state <= 22 ? 23 : resume;
                }
                else if (exit == 3)
                    next = afterFinally;
            }
        }

        /// <summary>The base board's serial number (states 29-40; leave 3, end of finally 4).</summary>
        private static string CMSFILEWRITABLETYPEAPPLICATIONDATAPOLICYCREATEPRIVILEGE() => RunWmiLookup(29, 3, 4);

        /// <summary>The BIOS serial number (states 50-61; leave 4, end of finally 2).</summary>
        private static string DeclareLocalsetShadowCopyFiles() => RunWmiLookup(50, 4, 2);

        /// <summary>The disk drive's serial number (states 62-73; leave 6, end of finally 4).</summary>
        private static string getLeaseManagerPollTimeGetComponentPayloadPath() => RunWmiLookup(62, 6, 4);

        /// <summary>
        /// Runs a WMI look-up whose steps keep no ManagementObject, from its entry state: its try is
        /// entry+1..entry+9 with the catch step at entry+10, its foreach entry+2..entry+5 with the finally
        /// at entry+6; leave and end-finally are the family's own codes.
        /// </summary>
        private static string RunWmiLookup(int entry, int leave, int endFinally)
        {
            // The caller passes the family's codes as entry, leave and endFinally. Neither code
            // may be 0, because 0 returns at once.
            int next = entry, exit = -1, resume = 0, afterFinally = 0;
            object buffer = null;
            string result = null;
            ManagementObjectCollection.ManagementObjectEnumerator enumerator = null;
            Exception caught = null, error = null;
            while (true)
            {
                int state = next;
                exit = -1;
                string value;
                // Decided from the state about to run, before the step rewrites next.
                bool inForeach = state >= entry + 2 && state <= entry + 5;
                try
                {
                    value = ((WmiStep)stateTable[state])(ref next, ref exit, ref resume, error, ref buffer, ref result, ref enumerator, ref caught);
                }
                catch (Exception thrown) when (state >= entry + 1 && state <= entry + 9)
                {
                    error = thrown;
                    afterFinally = entry + 10;
                    // Example for the base board (entry 29): the try is 30-38, the foreach 31-34,
                    // the finally 35 and the catch step 39. A throw at 32 runs 35, then 39.
                    next = inForeach ? entry + 6 : entry + 10;
                    continue;
                }
                if (exit == 0)
                    return value;
                if (exit == leave)
                {
                    afterFinally = resume;
                    // Leaving from inside the foreach always passes through the finally at entry+6
                    // before resume.
                    next = inForeach ? entry + 6 : resume;
                }
                else if (exit == endFinally)
                    next = afterFinally;
            }
        }

        /// <summary>One column per public property (a nullable one as its underlying type), one row per item, null as DBNull.</summary>
        private static DataTable ToDataTable<T>(List<T> items)
        {
            DataTable table = new DataTable();
            PropertyInfo[] properties = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance);
            foreach (PropertyInfo property in properties)
                table.Columns.Add(property.Name, Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType);
            foreach (T item in items)
                table.Rows.Add(properties.Select(property => property.GetValue(item) ?? DBNull.Value).ToArray());
            return table;
        }
    }
}
