using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms.DataVisualization.Charting;
using ObreLia.EF;
using CategoryMinutes = ObreLia.GraphRelatedFn.DayCategoryMinutes<System.DateTime, string, int>;
using ClassifiedMinutes = ObreLia.GraphRelatedFn.DayProductivityMinutes<System.DateTime, string, int>;
using DayValue = ObreLia.GraphRelatedFn.DayTabCount<System.DateTime, System.Nullable<double>>;

namespace ObreLia.Utility
{
    /// <summary>The init methods, the dispatchers and the remaining steps of ProgramCommonFn's chart and week families.</summary>
    public unsafe partial class ProgramCommonFn
    {
        // Protected regions (first state, last state, finally entry), innermost first; the exit codes of each family.
        private static readonly (int First, int Last, int Finally)[] TaskbarRegions = { (2, 5, 6), (10, 15, 16), (18, 22, 23), (27, 31, 32), (25, 36, 37), (1, 40, 41) };
        private static readonly (int First, int Last, int Finally)[] ProductivityRegions = { (47, 50, 51), (55, 69, 70), (72, 75, 76), (80, 84, 85), (78, 89, 90), (46, 93, 94) };
        private static readonly (int First, int Last, int Finally)[] CategoryRegions = { (100, 103, 104), (106, 109, 110), (116, 121, 122), (114, 124, 125), (127, 130, 131), (135, 139, 140), (133, 144, 145), (99, 148, 149) };
        private const int TaskbarLeave = 48, TaskbarEndFinally = 49, TaskbarReturn = 45;
        private const int ChartLeave = 5, ProductivityEndFinally = 3, CategoryEndFinally = 4, ChartReturn = 0;

        /// <summary>The four productivity classes (migration data) that the daily productivity chart sums.</summary>
        private static readonly string[] ProductivityLabels = { "Highly-productive", "Moderately-productive", "Unproductive", "Personal" };

        private static nint TaskbarStep(delegate*<ref int, ref int, ref int, Exception, ref GetChannelSinkPropertiesDynamicBase, ref NirvanaDbContext, ref object, ref Series, ref Series, ref DateTime, ref ParameterExpression, ref ParameterExpression, ref List<DayValue>, ref List<DateTime>, ref TimeSpan, ref Func<int, DateTime>, ref IEnumerator<DateTime>, ref DateTime, ref List<DateTime>.Enumerator, ref ArrayTypeInfoOidKeyType, ref List<DayValue>, ref getLargeObjectHeapCompactionModeTimeSpanStandardStyles, ref double, ref IEnumerator<Series>, ref IEnumerator<DataPoint>, ref DataPoint, ref double, DateTime, DateTime, ref Chart, void> step) => (nint)step;
        private static nint ProductivityStep(delegate*<ref int, ref int, ref int, Exception, ref getNewLinegetDefaultGrantSet, ref NirvanaDbContext, ref object, ref Series, ref Series, ref Series, ref Series, ref DateTime, ref ParameterExpression, ref ParameterExpression, ref IQueryable<ClassifiedMinutes>, ref List<ProductiveNeutral>, ref TimeSpan, ref Func<int, DateTime>, ref IEnumerator<DateTime>, ref DateTime, ref ProductiveNeutral, ref string[], ref List<ClassifiedMinutes>, ref List<ProductiveNeutral>.Enumerator, ref WindowgetIsCOMObject, ref List<ClassifiedMinutes>, ref string[], ref int, ref PushigetIsAttached, ref string, ref ProductiveNeutral, ref double, ref IEnumerator<Series>, ref IEnumerator<DataPoint>, ref DataPoint, ref double, DateTime, DateTime, ref Chart, void> step) => (nint)step;
        private static nint CategoryStep(delegate*<ref int, ref int, ref int, Exception, ref CurrentEnableEditAndContinue, ref NirvanaDbContext, ref object, ref DateTime, ref ParameterExpression, ref List<string>, ref List<Series>, ref List<string>.Enumerator, ref Series, ref List<DateTime>, ref TimeSpan, ref Func<int, DateTime>, ref IEnumerator<DateTime>, ref DateTime, ref ParameterExpression, ref List<CategoryMinutes>, ref List<DateTime>.Enumerator, ref AddRangeDefaultEncoder, ref ArgumentOutOfRangeSmallCapacityCapiNative, ref IEnumerable<CategoryMinutes>, ref List<Series>.Enumerator, ref Series, ref double, ref IEnumerator<Series>, ref IEnumerator<DataPoint>, ref DataPoint, ref double, DateTime, DateTime, ref Chart, void> step) => (nint)step;
        private static nint WeekStep(delegate*<ref int, ref int, ref int, ref int, ref int, ref int, ref DateTime, int> step) => (nint)step;

        private static void EventTokencNamedArgs()
        {
            var table = new nint[174];
            // Family A (LoadDailyTaskbarChart), states 0-44.
            table[0] = TaskbarStep(&ReaderMatchAllKeyword);
            table[1] = TaskbarStep(&QueryTaskbarDays);
            table[2] = TaskbarStep(&GoToDateLoopHead);
            table[3] = TaskbarStep(&getValuegetActivationArguments);
            table[4] = TaskbarStep(&SystemDefinedImplParamsArray);
            table[5] = TaskbarStep(&LeaveDateLoop);
            table[6] = TaskbarStep(&SystemAclAutoInheritRequiredgetUserClaims);
            table[7] = TaskbarStep(&setTypeFormatSetData);
            table[8] = TaskbarStep(&CommonDocumentsStringToBSTR);
            table[9] = TaskbarStep(&MissingMethodExceptionSetCreationTime);
            table[10] = TaskbarStep(&RegistrationClassContextCommonOemLinks);
            table[11] = TaskbarStep(&BackgroundColorGetHashFromFileW);
            table[12] = TaskbarStep(&getAuthenticatedEventCacheKey);
            table[13] = TaskbarStep(&AddDayAverage);
            table[14] = TaskbarStep(&ProcessgetUserDomainName);
            table[15] = TaskbarStep(&VARFLAGFNONBROWSABLEDefineGenericParameters);
            table[16] = TaskbarStep(&getAsIntArgumentInvalidType);
            table[17] = TaskbarStep(&QueryUniqueTaskbarDays);
            table[18] = TaskbarStep(&PopigetCurrentUICulture);
            table[19] = TaskbarStep(&getInheritedgetModuleHandle);
            table[20] = TaskbarStep(&LdlocaaddCancelKeyPress);
            table[21] = TaskbarStep(&IsArrayUTFBufferMarshaler);
            table[22] = TaskbarStep(&LeaveUniqueDayLoop);
            table[23] = TaskbarStep(&DisposeUniqueDayEnumerator);
            table[24] = TaskbarStep(&GetCharEverything);
            table[25] = TaskbarStep(&GoToSeriesLoopHead);
            table[26] = TaskbarStep(&CrossAppDomainStringMarshalAsAttribute);
            table[27] = TaskbarStep(&GCgetTraceLevel);
            table[28] = TaskbarStep(&getBytesUnknownCalculateDelimiterOfDeploymentsBasedOnQuota);
            table[29] = TaskbarStep(&IsContextfulSetHeaders);
            table[30] = TaskbarStep(&HasNeutralResourcesgetCompareInfo);
            table[31] = TaskbarStep(&bucketAssemblyReferenceDependentAssemblyGroup);
            table[32] = TaskbarStep(&ExportCspBlobconverter);
            table[33] = TaskbarStep(&ERRORREFTOINVALIDTYPELIBWriteAllLines);
            table[34] = TaskbarStep(&WinRTClassActivatorSafeFileHandle);
            table[35] = TaskbarStep(&GetReaderSetActivityId);
            table[36] = TaskbarStep(&RegisterInteropXmlTypegetDefaultAlias);
            table[37] = TaskbarStep(&GetAddMethodAsyncProcessMessage);
            table[38] = TaskbarStep(&IContributeServerContextSinkGetRaiseMethod);
            table[39] = TaskbarStep(&SolarCalendarRectangular);
            table[40] = TaskbarStep(&IsValueFaultedgetIsSpecialName);
            table[41] = TaskbarStep(&getDeclaredNestedTypesdEncoderFallback);
            table[42] = TaskbarStep(&DisposeTaskbarContext);
            table[43] = TaskbarStep(&UseDigitPrefixInTokensFileSystemAuditRule);
            table[44] = TaskbarStep(&SyncTextReaderDM);
            // Family B (LoadDailyProductivityChart), states 45-97.
            table[45] = ProductivityStep(&AutoResetEventTaskContinuation);
            table[46] = ProductivityStep(&QueryClassifiedMinutes);
            table[47] = ProductivityStep(&getHostCanGenerateIReferenceIdentity);
            table[48] = ProductivityStep(&AddDayItem);
            table[49] = ProductivityStep(&UnboxAnysetHostContext);
            table[50] = ProductivityStep(&WinERROR);
            table[51] = ProductivityStep(&syskindInvalidComObjectException);
            table[52] = ProductivityStep(&DisposeProductivityDateEnumerator);
            table[53] = ProductivityStep(&GenerateGuidForTypeNaNSymbol);
            table[54] = ProductivityStep(&ReadClassifiedMinutes);
            table[55] = ProductivityStep(&CryptoStreamModesetCurrencySymbol);
            table[56] = ProductivityStep(&TakeItemDayRows);
            table[57] = ProductivityStep(&MatchHighlyProductive);
            table[58] = ProductivityStep(&MatchUnproductive);
            table[59] = ProductivityStep(&MatchModeratelyProductive);
            table[60] = ProductivityStep(&MatchPersonal);
            table[61] = ProductivityStep(&EqualToSetMaxThreads);
            table[62] = ProductivityStep(&getFrameCountMutexSecurity);
            table[63] = ProductivityStep(&SumUnproductiveMinutes);
            table[64] = ProductivityStep(&LargestWindowWidthIsFlowSuppressed);
            table[65] = ProductivityStep(&DeclaredPropertiesDefaultFilter);
            table[66] = ProductivityStep(&NextLabel);
            table[67] = ProductivityStep(&RectgetXmlNsForClrTypeWithNs);
            table[68] = ProductivityStep(&CallConvThiscallsetFirstPermissionThatFailed);
            table[69] = ProductivityStep(&LeaveMinutesLoop);
            table[70] = ProductivityStep(&setInputEncodingGetKeyList);
            table[71] = ProductivityStep(&WinRTTypeNameConverterAddResourceData);
            table[72] = ProductivityStep(&AppDomainInitializerArrayTypeMismatchException);
            table[73] = ProductivityStep(&getCurrencyGroupSizesgetIsNetFxTimeSpanLegacyFormatMode);
            table[74] = ProductivityStep(&AddChildInternalResolve);
            table[75] = ProductivityStep(&setControlPolicyWindowsFqbnVersion);
            table[76] = ProductivityStep(&getWindowsAtEntity);
            table[77] = ProductivityStep(&EndOfStreamRemoveRange);
            table[78] = ProductivityStep(&MLangDecoderMatchAllVersions);
            table[79] = ProductivityStep(&PERSIANInfiniteTimeSpan);
            table[80] = ProductivityStep(&cNamedArgsIntPtr);
            table[81] = ProductivityStep(&IsNestedPrivategetFlags);
            table[82] = ProductivityStep(&SaltTYPEFLAGFCONTROL);
            table[83] = ProductivityStep(&MkrefanyoutChars);
            table[84] = ProductivityStep(&LeaveProductivityPointLoop);
            table[85] = ProductivityStep(&getVisualizerTypeNameCursorVisible);
            table[86] = ProductivityStep(&DispatchPermissionRequest);
            table[87] = ProductivityStep(&GetNamespacesgetCursorSize);
            table[88] = ProductivityStep(&XMLUtilgetFieldType);
            table[89] = ProductivityStep(&ArgumentsIUnionSemanticCodeGroup);
            table[90] = ProductivityStep(&MultipleUseInvalidCall);
            table[91] = ProductivityStep(&THAIServerIdentity);
            table[92] = ProductivityStep(&RightAltPressedSystemDefaultCharSize);
            table[93] = ProductivityStep(&SetProductivityAxisY);
            table[94] = ProductivityStep(&DynamicPartitionerForIndexRangeAbstractsetMaxDegreeOfParallelism);
            table[95] = ProductivityStep(&SoapEntitiesHostResolvePolicy);
            table[96] = ProductivityStep(&EndProductivityFinally);
            table[97] = ProductivityStep(&IsStateAvailableDynamicPartitionerForIList);
            // Family C (LoadDailyCategoryChart), states 98-152.
            table[98] = CategoryStep(&CerHashtableRfcName);
            table[99] = CategoryStep(&QueryCategoryNames);
            table[100] = CategoryStep(&GoToNameLoopHead);
            table[101] = CategoryStep(&PermitOnlySetInstanceRightCtrlPressed);
            table[102] = CategoryStep(&SafeFileMappingHandleAssemblySize);
            table[103] = CategoryStep(&DoNotVerifyDateMarshaler);
            table[104] = CategoryStep(&ForwardRefPrint);
            table[105] = CategoryStep(&AccessViolationExceptionSimple);
            table[106] = CategoryStep(&NullStreamBinaryReader);
            table[107] = CategoryStep(&BuiltinPerformanceMonitoringUsersSidSEPDaySuff);
            table[108] = CategoryStep(&TokenElevationMonthEnd);
            table[109] = CategoryStep(&IgnoreSymbolStoreSequencePointsDisposition);
            table[110] = CategoryStep(&getDeclaredConstructorsRegistryPermission);
            table[111] = CategoryStep(&DisposeCategoryDateEnumerator);
            table[112] = CategoryStep(&StlocDoubleArrayTypeInfo);
            table[113] = CategoryStep(&QueryCategoryMinutes);
            table[114] = CategoryStep(&getAsIOnNext);
            table[115] = CategoryStep(&BlockCopyStringExpressionSet);
            table[116] = CategoryStep(&IVectorViewTrimExcess);
            table[117] = CategoryStep(&TakeCellRows);
            table[118] = CategoryStep(&ObjectAceFlagstdescAlias);
            table[119] = CategoryStep(&ItemUnknownWrapper);
            table[120] = CategoryStep(&AnonymousCreateIdentityPermission);
            table[121] = CategoryStep(&GetStringAndReleaseObjectEqualityComparer);
            table[122] = CategoryStep(&DisposeCellNameEnumerator);
            table[123] = CategoryStep(&ClientReceiveReadLine);
            table[124] = CategoryStep(&GetSByteGetSrcItfType);
            table[125] = CategoryStep(&SpinUntilSymbolMethod);
            table[126] = CategoryStep(&SatelliteContractVersionAttributeMuiResourceTypeIdIntIntegerIds);
            table[127] = CategoryStep(&AddArgumentsILAssembly);
            table[128] = CategoryStep(&AddCategorySeries);
            table[129] = CategoryStep(&GenderThaiBuddhistEra);
            table[130] = CategoryStep(&EventDataAttributeIPermissionSetEntry);
            table[131] = CategoryStep(&ResourceTypeIdStringgetApplicationEvidence);
            table[132] = CategoryStep(&AccessDeniedCallbackObjectAssemblyRequestEntry);
            table[133] = CategoryStep(&SafeHeapHandleCacheResult);
            table[134] = CategoryStep(&OpenCategoryPoints);
            table[135] = CategoryStep(&FlushWriteAsyncdStructuralEqualityComparer);
            table[136] = CategoryStep(&getMaxCapacityFailFast);
            table[137] = CategoryStep(&RaiseCategoryMaximum);
            table[138] = CategoryStep(&getKeyDataStringHandleOnStack);
            table[139] = CategoryStep(&LeaveCategoryPointLoop);
            table[140] = CategoryStep(&ThrowOnUnmappableCharUseAsmgetPrivateBinPathProbe);
            table[141] = CategoryStep(&SparselyPopulatedArrayMatchAnyKeyword);
            table[142] = CategoryStep(&FromCurrentSynchronizationContextJulianCenturies);
            table[143] = CategoryStep(&NextCategorySeries);
            table[144] = CategoryStep(&FUNCFLAGFREPLACEABLEOther);
            table[145] = CategoryStep(&GetHostSuppliedAppDomainEvidenceTypesOutputEncoding);
            table[146] = CategoryStep(&ParallelLoopStateStackBehaviourPush);
            table[147] = CategoryStep(&GetSignerCertificateTypes);
            table[148] = CategoryStep(&DescriptionMetadataEntryFieldIdHResultExceptionMarshaler);
            table[149] = CategoryStep(&ModifyCharUnknown);
            table[150] = CategoryStep(&CreateEphemeralKeyRoleClaimType);
            table[151] = CategoryStep(&EndCategoryFinally);
            table[152] = CategoryStep(&FlushAsyncInternaldIndexOf);
            // Family D (GetWeekNumber), states 153-173.
            table[153] = WeekStep(&TakeThursdayDayNumber);
            table[154] = WeekStep(&TakeThursdayYearShift);
            table[155] = WeekStep(&MoveToMonday);
            table[156] = WeekStep(&ConvertTimeFileLocation);
            table[157] = WeekStep(&ChannelInfoRenewOnCallTime);
            table[158] = WeekStep(&MetadataSectionUsagePatternsBlt);
            table[159] = WeekStep(&INVOCATIONFLAGSRISKYMETHODsetCalendarWeekRule);
            table[160] = WeekStep(&setInheritedTypeLibExporterFlags);
            table[161] = WeekStep(&ToLowerTryEnqueue);
            table[162] = WeekStep(&SoapTokenEntryPointIdentity);
            table[163] = WeekStep(&ConsoleCancelEventHandlerAsDispatch);
            table[164] = WeekStep(&ModulesEmit);
            table[165] = WeekStep(&MoveDirectoryDisableComObjectEagerCleanup);
            table[166] = WeekStep(&UIntArrayTypeInfoSafeRegistryHandle);
            table[167] = WeekStep(&ClearShadowCopyPathMemberInfoSerializationHolder);
            table[168] = WeekStep(&ISoapXsdUnwrap);
            table[169] = WeekStep(&HResultExceptionMarshalerToDecimal);
            table[170] = WeekStep(&AsDateTraceLevel);
            table[171] = WeekStep(&EventManifestOptionsCLRSurrogateRuntimeVersion);
            table[172] = WeekStep(&ReturnFirstWeek);
            table[173] = WeekStep(&ReturnWeek);
            SecurityRulesAttributeAccessAllowedCompound = table;
        }

        /// <summary>Fills the chart with the average number of taskbar applications per day of the range, in all and by distinct name.</summary>
        public static void LoadDailyTaskbarChart(DateTime startDate, DateTime endDate, ref Chart chart)
        {
            GetChannelSinkPropertiesDynamicBase closure = default;
            NirvanaDbContext dbContext = default;
            object lockObject = default;
            Series firstSeries = default;
            Series secondSeries = default;
            DateTime day = default;
            ParameterExpression firstParameter = default;
            ParameterExpression secondParameter = default;
            List<DayValue> values = default;
            List<DateTime> dates = default;
            TimeSpan span = default;
            Func<int, DateTime> dateSelector = default;
            IEnumerator<DateTime> dateEnumerator = default;
            DateTime currentDate = default;
            List<DateTime>.Enumerator dayEnumerator = default;
            ArrayTypeInfoOidKeyType dayClosure = default;
            List<DayValue> secondValues = default;
            getLargeObjectHeapCompactionModeTimeSpanStandardStyles valueClosure = default;
            double maxValue = default;
            IEnumerator<Series> seriesEnumerator = default;
            IEnumerator<DataPoint> pointEnumerator = default;
            DataPoint point = default;
            double pointValue = default;
            int state = 0, code, branch = 0;
            var unwinding = new Unwinding(TaskbarRegions);
            while (true)
            {
                int at = state;
                code = -1;
                try
                {
                    ((delegate*<ref int, ref int, ref int, Exception, ref GetChannelSinkPropertiesDynamicBase, ref NirvanaDbContext, ref object, ref Series, ref Series, ref DateTime, ref ParameterExpression, ref ParameterExpression, ref List<DayValue>, ref List<DateTime>, ref TimeSpan, ref Func<int, DateTime>, ref IEnumerator<DateTime>, ref DateTime, ref List<DateTime>.Enumerator, ref ArrayTypeInfoOidKeyType, ref List<DayValue>, ref getLargeObjectHeapCompactionModeTimeSpanStandardStyles, ref double, ref IEnumerator<Series>, ref IEnumerator<DataPoint>, ref DataPoint, ref double, DateTime, DateTime, ref Chart, void>)SecurityRulesAttributeAccessAllowedCompound[state])(ref state, ref code, ref branch, null, ref closure, ref dbContext, ref lockObject, ref firstSeries, ref secondSeries, ref day, ref firstParameter, ref secondParameter, ref values, ref dates, ref span, ref dateSelector, ref dateEnumerator, ref currentDate, ref dayEnumerator, ref dayClosure, ref secondValues, ref valueClosure, ref maxValue, ref seriesEnumerator, ref pointEnumerator, ref point, ref pointValue, startDate, endDate, ref chart);
                }
                catch (Exception e) when (unwinding.Protects(at))
                {
                    state = unwinding.Unwind(at, e);
                    continue;
                }
                if (code == TaskbarLeave) state = unwinding.Leave(at, branch);
                else if (code == TaskbarEndFinally) state = unwinding.EndFinally();
                else if (code == TaskbarReturn) return;
            }
        }

        /// <summary>Fills the chart with the minutes of each productivity class per day of the range.</summary>
        public static void LoadDailyProductivityChart(DateTime startDate, DateTime endDate, ref Chart chart)
        {
            getNewLinegetDefaultGrantSet closure = default;
            NirvanaDbContext dbContext = default;
            object lockObject = default;
            Series firstSeries = default;
            Series secondSeries = default;
            Series thirdSeries = default;
            Series fourthSeries = default;
            DateTime day = default;
            ParameterExpression firstParameter = default;
            ParameterExpression secondParameter = default;
            IQueryable<ClassifiedMinutes> query = default;
            List<ProductiveNeutral> items = default;
            TimeSpan span = default;
            Func<int, DateTime> dateSelector = default;
            IEnumerator<DateTime> dateEnumerator = default;
            DateTime currentDate = default;
            ProductiveNeutral item = default;
            string[] parts = default;
            List<ClassifiedMinutes> rows = default;
            List<ProductiveNeutral>.Enumerator itemEnumerator = default;
            WindowgetIsCOMObject itemClosure = default;
            List<ClassifiedMinutes> dayRows = default;
            string[] labels = default;
            int index = default;
            PushigetIsAttached labelClosure = default;
            string label = default;
            ProductiveNeutral currentItem = default;
            double maxValue = default;
            IEnumerator<Series> seriesEnumerator = default;
            IEnumerator<DataPoint> pointEnumerator = default;
            DataPoint point = default;
            double pointValue = default;
            int state = 45, code, branch = 0;
            var unwinding = new Unwinding(ProductivityRegions);
            while (true)
            {
                int at = state;
                code = -1;
                try
                {
                    ((delegate*<ref int, ref int, ref int, Exception, ref getNewLinegetDefaultGrantSet, ref NirvanaDbContext, ref object, ref Series, ref Series, ref Series, ref Series, ref DateTime, ref ParameterExpression, ref ParameterExpression, ref IQueryable<ClassifiedMinutes>, ref List<ProductiveNeutral>, ref TimeSpan, ref Func<int, DateTime>, ref IEnumerator<DateTime>, ref DateTime, ref ProductiveNeutral, ref string[], ref List<ClassifiedMinutes>, ref List<ProductiveNeutral>.Enumerator, ref WindowgetIsCOMObject, ref List<ClassifiedMinutes>, ref string[], ref int, ref PushigetIsAttached, ref string, ref ProductiveNeutral, ref double, ref IEnumerator<Series>, ref IEnumerator<DataPoint>, ref DataPoint, ref double, DateTime, DateTime, ref Chart, void>)SecurityRulesAttributeAccessAllowedCompound[state])(ref state, ref code, ref branch, null, ref closure, ref dbContext, ref lockObject, ref firstSeries, ref secondSeries, ref thirdSeries, ref fourthSeries, ref day, ref firstParameter, ref secondParameter, ref query, ref items, ref span, ref dateSelector, ref dateEnumerator, ref currentDate, ref item, ref parts, ref rows, ref itemEnumerator, ref itemClosure, ref dayRows, ref labels, ref index, ref labelClosure, ref label, ref currentItem, ref maxValue, ref seriesEnumerator, ref pointEnumerator, ref point, ref pointValue, startDate, endDate, ref chart);
                }
                catch (Exception e) when (unwinding.Protects(at))
                {
                    state = unwinding.Unwind(at, e);
                    continue;
                }
                if (code == ChartLeave) state = unwinding.Leave(at, branch);
                else if (code == ProductivityEndFinally) state = unwinding.EndFinally();
                else if (code == ChartReturn) return;
            }
        }

        /// <summary>Fills the chart with one series per user category: its minutes per day of the range.</summary>
        public static void LoadDailyCategoryChart(DateTime startDate, DateTime endDate, ref Chart chart)
        {
            CurrentEnableEditAndContinue closure = default;
            NirvanaDbContext dbContext = default;
            object lockObject = default;
            DateTime day = default;
            ParameterExpression firstParameter = default;
            List<string> names = default;
            List<Series> seriesList = default;
            List<string>.Enumerator nameEnumerator = default;
            Series series = default;
            List<DateTime> dates = default;
            TimeSpan span = default;
            Func<int, DateTime> dateSelector = default;
            IEnumerator<DateTime> dateEnumerator = default;
            DateTime currentDate = default;
            ParameterExpression secondParameter = default;
            List<CategoryMinutes> rows = default;
            List<DateTime>.Enumerator dayEnumerator = default;
            AddRangeDefaultEncoder dayClosure = default;
            ArgumentOutOfRangeSmallCapacityCapiNative cellClosure = default;
            IEnumerable<CategoryMinutes> cellRows = default;
            List<Series>.Enumerator seriesListEnumerator = default;
            Series currentSeries = default;
            double maxValue = default;
            IEnumerator<Series> seriesEnumerator = default;
            IEnumerator<DataPoint> pointEnumerator = default;
            DataPoint point = default;
            double pointValue = default;
            int state = 98, code, branch = 0;
            var unwinding = new Unwinding(CategoryRegions);
            while (true)
            {
                int at = state;
                code = -1;
                try
                {
                    ((delegate*<ref int, ref int, ref int, Exception, ref CurrentEnableEditAndContinue, ref NirvanaDbContext, ref object, ref DateTime, ref ParameterExpression, ref List<string>, ref List<Series>, ref List<string>.Enumerator, ref Series, ref List<DateTime>, ref TimeSpan, ref Func<int, DateTime>, ref IEnumerator<DateTime>, ref DateTime, ref ParameterExpression, ref List<CategoryMinutes>, ref List<DateTime>.Enumerator, ref AddRangeDefaultEncoder, ref ArgumentOutOfRangeSmallCapacityCapiNative, ref IEnumerable<CategoryMinutes>, ref List<Series>.Enumerator, ref Series, ref double, ref IEnumerator<Series>, ref IEnumerator<DataPoint>, ref DataPoint, ref double, DateTime, DateTime, ref Chart, void>)SecurityRulesAttributeAccessAllowedCompound[state])(ref state, ref code, ref branch, null, ref closure, ref dbContext, ref lockObject, ref day, ref firstParameter, ref names, ref seriesList, ref nameEnumerator, ref series, ref dates, ref span, ref dateSelector, ref dateEnumerator, ref currentDate, ref secondParameter, ref rows, ref dayEnumerator, ref dayClosure, ref cellClosure, ref cellRows, ref seriesListEnumerator, ref currentSeries, ref maxValue, ref seriesEnumerator, ref pointEnumerator, ref point, ref pointValue, startDate, endDate, ref chart);
                }
                catch (Exception e) when (unwinding.Protects(at))
                {
                    state = unwinding.Unwind(at, e);
                    continue;
                }
                if (code == ChartLeave) state = unwinding.Leave(at, branch);
                else if (code == CategoryEndFinally) state = unwinding.EndFinally();
                else if (code == ChartReturn) return;
            }
        }

        /// <summary>The week of the year of the date (weeks from Monday, counted in the year that holds their Thursday).</summary>
        public static int GetWeekNumber(DateTime date)
        {
            int state = 153, code, branch = 0, yearShift = 0, dayNumber = 0, week = 0;
            while (true)
            {
                code = -1;
                int result = ((delegate*<ref int, ref int, ref int, ref int, ref int, ref int, ref DateTime, int>)SecurityRulesAttributeAccessAllowedCompound[state])(ref state, ref code, ref branch, ref yearShift, ref dayNumber, ref week, ref date);
                if (code == 0) return result;
            }
        }

        // ---- Family A: the remaining steps ----

        private static void QueryTaskbarDays(ref int state, ref int code, ref int branch, Exception exception, ref GetChannelSinkPropertiesDynamicBase closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref List<DayValue> values, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref List<DateTime>.Enumerator dayEnumerator, ref ArrayTypeInfoOidKeyType dayClosure, ref List<DayValue> secondValues, ref getLargeObjectHeapCompactionModeTimeSpanStandardStyles valueClosure, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            firstSeries = new Series("Unique apps in taskbar");
            secondSeries = new Series("Apps in taskbar");
            // SQLite cannot group on the day of a timestamp here, so the range is read and grouped in memory.
            DateTime from = closure.WindowsRuntimegetId.Date, to = closure.SystemThreadingSpinLockDebugViewEndOffset.Date.AddDays(1);
            values = dbContext.TaskbarCounts.Where(t => t.RecordTs >= from && t.RecordTs < to).Select(t => new { t.RecordTs, t.AppInTaskbarCount }).ToList()
                .GroupBy(t => t.RecordTs.Value.Date).Select(g => new DayValue(g.Key, g.Average(t => (double?)t.AppInTaskbarCount))).ToList();
            dates = new List<DateTime>();
            span = closure.SystemThreadingSpinLockDebugViewEndOffset.Subtract(closure.WindowsRuntimegetId);
            if (closure.ReadAsyncInternaldIntroducedMethodEnumerator == null)
            {
                dateSelector = closure.DayAt;
                closure.ReadAsyncInternaldIntroducedMethodEnumerator = dateSelector;
            }
            dateEnumerator = Enumerable.Range(0, 1 + span.Days).Select(closure.ReadAsyncInternaldIntroducedMethodEnumerator).GetEnumerator();
            state = 2;
        }

        private static void GoToDateLoopHead(ref int state, ref int code, ref int branch, Exception exception, ref GetChannelSinkPropertiesDynamicBase closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref List<DayValue> values, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref List<DateTime>.Enumerator dayEnumerator, ref ArrayTypeInfoOidKeyType dayClosure, ref List<DayValue> secondValues, ref getLargeObjectHeapCompactionModeTimeSpanStandardStyles valueClosure, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart) => state = 4;

        private static void LeaveDateLoop(ref int state, ref int code, ref int branch, Exception exception, ref GetChannelSinkPropertiesDynamicBase closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref List<DayValue> values, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref List<DateTime>.Enumerator dayEnumerator, ref ArrayTypeInfoOidKeyType dayClosure, ref List<DayValue> secondValues, ref getLargeObjectHeapCompactionModeTimeSpanStandardStyles valueClosure, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            code = TaskbarLeave;
            branch = 9;
        }

        private static void AddDayAverage(ref int state, ref int code, ref int branch, Exception exception, ref GetChannelSinkPropertiesDynamicBase closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref List<DayValue> values, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref List<DateTime>.Enumerator dayEnumerator, ref ArrayTypeInfoOidKeyType dayClosure, ref List<DayValue> secondValues, ref getLargeObjectHeapCompactionModeTimeSpanStandardStyles valueClosure, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            secondSeries.Points.AddXY(dayClosure.AccessEntriesApplicationException.Date, values.Where(dayClosure.MatchesDay).FirstOrDefault().AvgTabCount);
            state = (dayEnumerator.MoveNext() ? 1 : 0) * -4 + 15;
        }

        private static void QueryUniqueTaskbarDays(ref int state, ref int code, ref int branch, Exception exception, ref GetChannelSinkPropertiesDynamicBase closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref List<DayValue> values, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref List<DateTime>.Enumerator dayEnumerator, ref ArrayTypeInfoOidKeyType dayClosure, ref List<DayValue> secondValues, ref getLargeObjectHeapCompactionModeTimeSpanStandardStyles valueClosure, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            DateTime from = closure.WindowsRuntimegetId.Date, to = closure.SystemThreadingSpinLockDebugViewEndOffset.Date.AddDays(1);
            secondValues = dbContext.TaskbarCounts.Where(t => t.RecordTs >= from && t.RecordTs < to).Select(t => new { t.RecordTs, t.AppInTaskbarUniqueCount }).ToList()
                .GroupBy(t => t.RecordTs.Value.Date).Select(g => new DayValue(g.Key, g.Average(t => (double?)t.AppInTaskbarUniqueCount))).ToList();
            dayEnumerator = dates.GetEnumerator();
            state = 18;
        }

        private static void LeaveUniqueDayLoop(ref int state, ref int code, ref int branch, Exception exception, ref GetChannelSinkPropertiesDynamicBase closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref List<DayValue> values, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref List<DateTime>.Enumerator dayEnumerator, ref ArrayTypeInfoOidKeyType dayClosure, ref List<DayValue> secondValues, ref getLargeObjectHeapCompactionModeTimeSpanStandardStyles valueClosure, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            code = TaskbarLeave;
            branch = 24;
        }

        private static void DisposeUniqueDayEnumerator(ref int state, ref int code, ref int branch, Exception exception, ref GetChannelSinkPropertiesDynamicBase closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref List<DayValue> values, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref List<DateTime>.Enumerator dayEnumerator, ref ArrayTypeInfoOidKeyType dayClosure, ref List<DayValue> secondValues, ref getLargeObjectHeapCompactionModeTimeSpanStandardStyles valueClosure, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            dayEnumerator.Dispose();
            code = TaskbarEndFinally;
        }

        private static void GoToSeriesLoopHead(ref int state, ref int code, ref int branch, Exception exception, ref GetChannelSinkPropertiesDynamicBase closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref List<DayValue> values, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref List<DateTime>.Enumerator dayEnumerator, ref ArrayTypeInfoOidKeyType dayClosure, ref List<DayValue> secondValues, ref getLargeObjectHeapCompactionModeTimeSpanStandardStyles valueClosure, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart) => state = 35;

        private static void DisposeTaskbarContext(ref int state, ref int code, ref int branch, Exception exception, ref GetChannelSinkPropertiesDynamicBase closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref List<DayValue> values, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref List<DateTime>.Enumerator dayEnumerator, ref ArrayTypeInfoOidKeyType dayClosure, ref List<DayValue> secondValues, ref getLargeObjectHeapCompactionModeTimeSpanStandardStyles valueClosure, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            dbContext.Dispose();
            code = TaskbarEndFinally;
        }

        // ---- Family B: the remaining steps ----

        private static void QueryClassifiedMinutes(ref int state, ref int code, ref int branch, Exception exception, ref getNewLinegetDefaultGrantSet closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref IQueryable<ClassifiedMinutes> query, ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral item, ref string[] parts, ref List<ClassifiedMinutes> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref WindowgetIsCOMObject itemClosure, ref List<ClassifiedMinutes> dayRows, ref string[] labels, ref int index, ref PushigetIsAttached labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            firstSeries = new Series(ProductivityLabels[0]);
            secondSeries = new Series(ProductivityLabels[2]);
            thirdSeries = new Series(ProductivityLabels[1]);
            fourthSeries = new Series(ProductivityLabels[3]);
            // One row per tracked minute, so a class's minutes on a day are its row count; grouped in memory.
            DateTime from = closure.CharSetNotSpecTraceLoggingDataCollector.Date, to = closure.SerializedStoreCapsLockOn.Date.AddDays(1);
            query = dbContext.ActiveApplications.Where(a => a.RecordTs >= from && a.RecordTs < to).Select(a => new { a.RecordTs, a.ProductivityClassification }).AsEnumerable()
                .GroupBy(a => new { a.RecordTs.Date, a.ProductivityClassification })
                .Select(g => new ClassifiedMinutes(g.Key.Date, g.Key.ProductivityClassification, g.Count())).AsQueryable();
            items = new List<ProductiveNeutral>();
            span = closure.SerializedStoreCapsLockOn.Subtract(closure.CharSetNotSpecTraceLoggingDataCollector);
            if (closure.ImageFileMachineMetadataException == null)
            {
                dateSelector = closure.DayAt;
                closure.ImageFileMachineMetadataException = dateSelector;
            }
            dateEnumerator = Enumerable.Range(0, 1 + span.Days).Select(closure.ImageFileMachineMetadataException).GetEnumerator();
            state = 47;
        }

        private static void AddDayItem(ref int state, ref int code, ref int branch, Exception exception, ref getNewLinegetDefaultGrantSet closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref IQueryable<ClassifiedMinutes> query, ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral item, ref string[] parts, ref List<ClassifiedMinutes> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref WindowgetIsCOMObject itemClosure, ref List<ClassifiedMinutes> dayRows, ref string[] labels, ref int index, ref PushigetIsAttached labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            currentDate = dateEnumerator.Current;
            items.Add(new ProductiveNeutral { dt = currentDate.Date });
            state = (dateEnumerator.MoveNext() ? 1 : 0) * -2 + 50;
        }

        private static void DisposeProductivityDateEnumerator(ref int state, ref int code, ref int branch, Exception exception, ref getNewLinegetDefaultGrantSet closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref IQueryable<ClassifiedMinutes> query, ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral item, ref string[] parts, ref List<ClassifiedMinutes> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref WindowgetIsCOMObject itemClosure, ref List<ClassifiedMinutes> dayRows, ref string[] labels, ref int index, ref PushigetIsAttached labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            dateEnumerator.Dispose();
            code = ProductivityEndFinally;
        }

        private static void ReadClassifiedMinutes(ref int state, ref int code, ref int branch, Exception exception, ref getNewLinegetDefaultGrantSet closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref IQueryable<ClassifiedMinutes> query, ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral item, ref string[] parts, ref List<ClassifiedMinutes> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref WindowgetIsCOMObject itemClosure, ref List<ClassifiedMinutes> dayRows, ref string[] labels, ref int index, ref PushigetIsAttached labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            parts = ProductivityLabels;
            rows = query.ToList();
            itemEnumerator = items.GetEnumerator();
            state = 55;
        }

        private static void TakeItemDayRows(ref int state, ref int code, ref int branch, Exception exception, ref getNewLinegetDefaultGrantSet closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref IQueryable<ClassifiedMinutes> query, ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral item, ref string[] parts, ref List<ClassifiedMinutes> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref WindowgetIsCOMObject itemClosure, ref List<ClassifiedMinutes> dayRows, ref string[] labels, ref int index, ref PushigetIsAttached labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            item = itemEnumerator.Current;
            itemClosure = new WindowgetIsCOMObject { AsyncWaitHandleIsSurrogate = item };
            dayRows = rows.Where(itemClosure.IsOnItemDay).ToList();
            labels = parts;
            index = 0;
            state = 67;
        }

        // The switch on the label: one compare per case in the order of ProductiveNeutral's fields, then no match.
        private static void MatchHighlyProductive(ref int state, ref int code, ref int branch, Exception exception, ref getNewLinegetDefaultGrantSet closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref IQueryable<ClassifiedMinutes> query, ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral item, ref string[] parts, ref List<ClassifiedMinutes> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref WindowgetIsCOMObject itemClosure, ref List<ClassifiedMinutes> dayRows, ref string[] labels, ref int index, ref PushigetIsAttached labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            label = labels[index];
            labelClosure = new PushigetIsAttached { ReplaceStringMacrosDeleteOnClose = label };
            state = label == "Highly-productive" ? 62 : 58;
        }

        private static void MatchUnproductive(ref int state, ref int code, ref int branch, Exception exception, ref getNewLinegetDefaultGrantSet closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref IQueryable<ClassifiedMinutes> query, ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral item, ref string[] parts, ref List<ClassifiedMinutes> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref WindowgetIsCOMObject itemClosure, ref List<ClassifiedMinutes> dayRows, ref string[] labels, ref int index, ref PushigetIsAttached labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart) => state = label == "Unproductive" ? 63 : 59;

        private static void MatchModeratelyProductive(ref int state, ref int code, ref int branch, Exception exception, ref getNewLinegetDefaultGrantSet closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref IQueryable<ClassifiedMinutes> query, ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral item, ref string[] parts, ref List<ClassifiedMinutes> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref WindowgetIsCOMObject itemClosure, ref List<ClassifiedMinutes> dayRows, ref string[] labels, ref int index, ref PushigetIsAttached labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart) => state = label == "Moderately-productive" ? 64 : 60;

        private static void MatchPersonal(ref int state, ref int code, ref int branch, Exception exception, ref getNewLinegetDefaultGrantSet closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref IQueryable<ClassifiedMinutes> query, ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral item, ref string[] parts, ref List<ClassifiedMinutes> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref WindowgetIsCOMObject itemClosure, ref List<ClassifiedMinutes> dayRows, ref string[] labels, ref int index, ref PushigetIsAttached labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart) => state = label == "Personal" ? 65 : 61;

        private static void SumUnproductiveMinutes(ref int state, ref int code, ref int branch, Exception exception, ref getNewLinegetDefaultGrantSet closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref IQueryable<ClassifiedMinutes> query, ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral item, ref string[] parts, ref List<ClassifiedMinutes> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref WindowgetIsCOMObject itemClosure, ref List<ClassifiedMinutes> dayRows, ref string[] labels, ref int index, ref PushigetIsAttached labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            itemClosure.AsyncWaitHandleIsSurrogate.UnProductiveMins = dayRows.Where(labelClosure.IsUnproductive).Sum(CharCapacitySymDocumentType.CodePageHeaderToIntPtr ?? (CharCapacitySymDocumentType.CodePageHeaderToIntPtr = CharCapacitySymDocumentType.FullTrustAssembliessetNumberDecimalDigits.UnproductiveMinutes));
            state = 66;
        }

        private static void NextLabel(ref int state, ref int code, ref int branch, Exception exception, ref getNewLinegetDefaultGrantSet closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref IQueryable<ClassifiedMinutes> query, ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral item, ref string[] parts, ref List<ClassifiedMinutes> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref WindowgetIsCOMObject itemClosure, ref List<ClassifiedMinutes> dayRows, ref string[] labels, ref int index, ref PushigetIsAttached labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            index++;
            state = index < labels.Length ? 57 : 68;
        }

        private static void LeaveMinutesLoop(ref int state, ref int code, ref int branch, Exception exception, ref getNewLinegetDefaultGrantSet closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref IQueryable<ClassifiedMinutes> query, ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral item, ref string[] parts, ref List<ClassifiedMinutes> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref WindowgetIsCOMObject itemClosure, ref List<ClassifiedMinutes> dayRows, ref string[] labels, ref int index, ref PushigetIsAttached labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            code = ChartLeave;
            branch = 71;
        }

        private static void LeaveProductivityPointLoop(ref int state, ref int code, ref int branch, Exception exception, ref getNewLinegetDefaultGrantSet closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref IQueryable<ClassifiedMinutes> query, ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral item, ref string[] parts, ref List<ClassifiedMinutes> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref WindowgetIsCOMObject itemClosure, ref List<ClassifiedMinutes> dayRows, ref string[] labels, ref int index, ref PushigetIsAttached labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            code = ChartLeave;
            branch = 88;
        }

        private static void SetProductivityAxisY(ref int state, ref int code, ref int branch, Exception exception, ref getNewLinegetDefaultGrantSet closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref IQueryable<ClassifiedMinutes> query, ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral item, ref string[] parts, ref List<ClassifiedMinutes> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref WindowgetIsCOMObject itemClosure, ref List<ClassifiedMinutes> dayRows, ref string[] labels, ref int index, ref PushigetIsAttached labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            chart.ChartAreas[0].AxisY.Minimum = 0;
            chart.ChartAreas[0].AxisY.Maximum = Math.Ceiling(maxValue + 10);
            code = ChartLeave;
            branch = 97;
        }

        private static void EndProductivityFinally(ref int state, ref int code, ref int branch, Exception exception, ref getNewLinegetDefaultGrantSet closure, ref NirvanaDbContext dbContext, ref object lockObject, ref Series firstSeries, ref Series secondSeries, ref Series thirdSeries, ref Series fourthSeries, ref DateTime day, ref ParameterExpression firstParameter, ref ParameterExpression secondParameter, ref IQueryable<ClassifiedMinutes> query, ref List<ProductiveNeutral> items, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ProductiveNeutral item, ref string[] parts, ref List<ClassifiedMinutes> rows, ref List<ProductiveNeutral>.Enumerator itemEnumerator, ref WindowgetIsCOMObject itemClosure, ref List<ClassifiedMinutes> dayRows, ref string[] labels, ref int index, ref PushigetIsAttached labelClosure, ref string label, ref ProductiveNeutral currentItem, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart) => code = ProductivityEndFinally;

        // ---- Family C: the remaining steps ----

        private static void QueryCategoryNames(ref int state, ref int code, ref int branch, Exception exception, ref CurrentEnableEditAndContinue closure, ref NirvanaDbContext dbContext, ref object lockObject, ref DateTime day, ref ParameterExpression firstParameter, ref List<string> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ParameterExpression secondParameter, ref List<CategoryMinutes> rows, ref List<DateTime>.Enumerator dayEnumerator, ref AddRangeDefaultEncoder dayClosure, ref ArgumentOutOfRangeSmallCapacityCapiNative cellClosure, ref IEnumerable<CategoryMinutes> cellRows, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            names = dbContext.CategoryClassificationByUsers.Select(c => c.CategoryClassification).ToList();
            seriesList = new List<Series>();
            nameEnumerator = names.GetEnumerator();
            state = 100;
        }

        private static void GoToNameLoopHead(ref int state, ref int code, ref int branch, Exception exception, ref CurrentEnableEditAndContinue closure, ref NirvanaDbContext dbContext, ref object lockObject, ref DateTime day, ref ParameterExpression firstParameter, ref List<string> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ParameterExpression secondParameter, ref List<CategoryMinutes> rows, ref List<DateTime>.Enumerator dayEnumerator, ref AddRangeDefaultEncoder dayClosure, ref ArgumentOutOfRangeSmallCapacityCapiNative cellClosure, ref IEnumerable<CategoryMinutes> cellRows, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart) => state = 102;

        private static void DisposeCategoryDateEnumerator(ref int state, ref int code, ref int branch, Exception exception, ref CurrentEnableEditAndContinue closure, ref NirvanaDbContext dbContext, ref object lockObject, ref DateTime day, ref ParameterExpression firstParameter, ref List<string> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ParameterExpression secondParameter, ref List<CategoryMinutes> rows, ref List<DateTime>.Enumerator dayEnumerator, ref AddRangeDefaultEncoder dayClosure, ref ArgumentOutOfRangeSmallCapacityCapiNative cellClosure, ref IEnumerable<CategoryMinutes> cellRows, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            dateEnumerator.Dispose();
            code = CategoryEndFinally;
        }

        private static void QueryCategoryMinutes(ref int state, ref int code, ref int branch, Exception exception, ref CurrentEnableEditAndContinue closure, ref NirvanaDbContext dbContext, ref object lockObject, ref DateTime day, ref ParameterExpression firstParameter, ref List<string> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ParameterExpression secondParameter, ref List<CategoryMinutes> rows, ref List<DateTime>.Enumerator dayEnumerator, ref AddRangeDefaultEncoder dayClosure, ref ArgumentOutOfRangeSmallCapacityCapiNative cellClosure, ref IEnumerable<CategoryMinutes> cellRows, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            // One row per tracked minute, so a category's minutes on a day are its row count; grouped in memory.
            DateTime from = closure.IStringableHelpergetPermissionType.Date, to = closure.CFBltS.Date.AddDays(1);
            rows = dbContext.ActiveApplications.Where(a => a.RecordTs >= from && a.RecordTs < to).Select(a => new { a.RecordTs, a.CategoryClassificationByUser }).ToList()
                .GroupBy(a => new { a.RecordTs.Date, a.CategoryClassificationByUser })
                .Select(g => new CategoryMinutes(g.Key.Date, g.Key.CategoryClassificationByUser, g.Count())).ToList();
            dayEnumerator = dates.GetEnumerator();
            state = 114;
        }

        private static void TakeCellRows(ref int state, ref int code, ref int branch, Exception exception, ref CurrentEnableEditAndContinue closure, ref NirvanaDbContext dbContext, ref object lockObject, ref DateTime day, ref ParameterExpression firstParameter, ref List<string> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ParameterExpression secondParameter, ref List<CategoryMinutes> rows, ref List<DateTime>.Enumerator dayEnumerator, ref AddRangeDefaultEncoder dayClosure, ref ArgumentOutOfRangeSmallCapacityCapiNative cellClosure, ref IEnumerable<CategoryMinutes> cellRows, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            cellClosure = new ArgumentOutOfRangeSmallCapacityCapiNative { GetFileVTVOID = dayClosure, GetCreationTimeSynchronizationContext = nameEnumerator.Current };
            cellRows = rows.Where(cellClosure.IsCell);
            state = cellRows.Any() ? 118 : 119;
        }

        private static void DisposeCellNameEnumerator(ref int state, ref int code, ref int branch, Exception exception, ref CurrentEnableEditAndContinue closure, ref NirvanaDbContext dbContext, ref object lockObject, ref DateTime day, ref ParameterExpression firstParameter, ref List<string> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ParameterExpression secondParameter, ref List<CategoryMinutes> rows, ref List<DateTime>.Enumerator dayEnumerator, ref AddRangeDefaultEncoder dayClosure, ref ArgumentOutOfRangeSmallCapacityCapiNative cellClosure, ref IEnumerable<CategoryMinutes> cellRows, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            nameEnumerator.Dispose();
            code = CategoryEndFinally;
        }

        private static void AddCategorySeries(ref int state, ref int code, ref int branch, Exception exception, ref CurrentEnableEditAndContinue closure, ref NirvanaDbContext dbContext, ref object lockObject, ref DateTime day, ref ParameterExpression firstParameter, ref List<string> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ParameterExpression secondParameter, ref List<CategoryMinutes> rows, ref List<DateTime>.Enumerator dayEnumerator, ref AddRangeDefaultEncoder dayClosure, ref ArgumentOutOfRangeSmallCapacityCapiNative cellClosure, ref IEnumerable<CategoryMinutes> cellRows, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            currentSeries = seriesListEnumerator.Current;
            chart.Series.Add(currentSeries);
            state = seriesListEnumerator.MoveNext() ? 128 : 130;
        }

        private static void OpenCategoryPoints(ref int state, ref int code, ref int branch, Exception exception, ref CurrentEnableEditAndContinue closure, ref NirvanaDbContext dbContext, ref object lockObject, ref DateTime day, ref ParameterExpression firstParameter, ref List<string> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ParameterExpression secondParameter, ref List<CategoryMinutes> rows, ref List<DateTime>.Enumerator dayEnumerator, ref AddRangeDefaultEncoder dayClosure, ref ArgumentOutOfRangeSmallCapacityCapiNative cellClosure, ref IEnumerable<CategoryMinutes> cellRows, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            pointEnumerator = seriesEnumerator.Current.Points.GetEnumerator();
            state = 135;
        }

        private static void RaiseCategoryMaximum(ref int state, ref int code, ref int branch, Exception exception, ref CurrentEnableEditAndContinue closure, ref NirvanaDbContext dbContext, ref object lockObject, ref DateTime day, ref ParameterExpression firstParameter, ref List<string> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ParameterExpression secondParameter, ref List<CategoryMinutes> rows, ref List<DateTime>.Enumerator dayEnumerator, ref AddRangeDefaultEncoder dayClosure, ref ArgumentOutOfRangeSmallCapacityCapiNative cellClosure, ref IEnumerable<CategoryMinutes> cellRows, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            pointValue = point.YValues[0];
            maxValue = Math.Max(maxValue, pointValue);
            state = pointEnumerator.MoveNext() ? 136 : 139;
        }

        private static void LeaveCategoryPointLoop(ref int state, ref int code, ref int branch, Exception exception, ref CurrentEnableEditAndContinue closure, ref NirvanaDbContext dbContext, ref object lockObject, ref DateTime day, ref ParameterExpression firstParameter, ref List<string> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ParameterExpression secondParameter, ref List<CategoryMinutes> rows, ref List<DateTime>.Enumerator dayEnumerator, ref AddRangeDefaultEncoder dayClosure, ref ArgumentOutOfRangeSmallCapacityCapiNative cellClosure, ref IEnumerable<CategoryMinutes> cellRows, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart)
        {
            code = ChartLeave;
            branch = 143;
        }

        private static void NextCategorySeries(ref int state, ref int code, ref int branch, Exception exception, ref CurrentEnableEditAndContinue closure, ref NirvanaDbContext dbContext, ref object lockObject, ref DateTime day, ref ParameterExpression firstParameter, ref List<string> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ParameterExpression secondParameter, ref List<CategoryMinutes> rows, ref List<DateTime>.Enumerator dayEnumerator, ref AddRangeDefaultEncoder dayClosure, ref ArgumentOutOfRangeSmallCapacityCapiNative cellClosure, ref IEnumerable<CategoryMinutes> cellRows, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart) => state = seriesEnumerator.MoveNext() ? 134 : 144;

        private static void EndCategoryFinally(ref int state, ref int code, ref int branch, Exception exception, ref CurrentEnableEditAndContinue closure, ref NirvanaDbContext dbContext, ref object lockObject, ref DateTime day, ref ParameterExpression firstParameter, ref List<string> names, ref List<Series> seriesList, ref List<string>.Enumerator nameEnumerator, ref Series series, ref List<DateTime> dates, ref TimeSpan span, ref Func<int, DateTime> dateSelector, ref IEnumerator<DateTime> dateEnumerator, ref DateTime currentDate, ref ParameterExpression secondParameter, ref List<CategoryMinutes> rows, ref List<DateTime>.Enumerator dayEnumerator, ref AddRangeDefaultEncoder dayClosure, ref ArgumentOutOfRangeSmallCapacityCapiNative cellClosure, ref IEnumerable<CategoryMinutes> cellRows, ref List<Series>.Enumerator seriesListEnumerator, ref Series currentSeries, ref double maxValue, ref IEnumerator<Series> seriesEnumerator, ref IEnumerator<DataPoint> pointEnumerator, ref DataPoint point, ref double pointValue, DateTime startDate, DateTime endDate, ref Chart chart) => code = CategoryEndFinally;

        // ---- Family D: the entry and the returns ----

        // The week is counted on its Thursday: the day number of that Thursday in its year...
        private static int TakeThursdayDayNumber(ref int state, ref int code, ref int branch, ref int yearShift, ref int dayNumber, ref int week, ref DateTime date)
        {
            dayNumber = date.AddDays(3 - ((int)date.DayOfWeek + 6) % 7).DayOfYear;
            state = 154;
            return default;
        }

        // ...how many years that Thursday lies after the date (1 in a late-December week 1, -1 in an early-January week 52/53)...
        private static int TakeThursdayYearShift(ref int state, ref int code, ref int branch, ref int yearShift, ref int dayNumber, ref int week, ref DateTime date)
        {
            yearShift = date.AddDays(3 - ((int)date.DayOfWeek + 6) % 7).Year - date.Year;
            state = 155;
            return default;
        }

        // ...and the date moves to the Monday that starts its week.
        private static int MoveToMonday(ref int state, ref int code, ref int branch, ref int yearShift, ref int dayNumber, ref int week, ref DateTime date)
        {
            date = date.AddDays(-(((int)date.DayOfWeek + 6) % 7));
            state = 156;
            return default;
        }

        private static int ReturnFirstWeek(ref int state, ref int code, ref int branch, ref int yearShift, ref int dayNumber, ref int week, ref DateTime date)
        {
            code = 0;
            return 1;
        }

        private static int ReturnWeek(ref int state, ref int code, ref int branch, ref int yearShift, ref int dayNumber, ref int week, ref DateTime date)
        {
            code = 0;
            return week;
        }


        // ---- The closures: their init methods and the lambdas the steps pass as method groups ----

        private sealed unsafe partial class GetChannelSinkPropertiesDynamicBase
        {
            private static void PermissionSetEnumeratorInternalNativeRVA() =>
                handles = new nint[] { (nint)(delegate*<ref int, ref int, ref int, GetChannelSinkPropertiesDynamicBase, int, DateTime>)&AddDaysToStart };

            internal DateTime DayAt(int days)
            {
                int state = 0, step, flag = 0;
                while (true)
                {
                    step = -1;
                    DateTime result = ((delegate*<ref int, ref int, ref int, GetChannelSinkPropertiesDynamicBase, int, DateTime>)handles[state])(ref state, ref step, ref flag, this, days);
                    if (step == 0) return result;
                }
            }
        }

        private sealed unsafe partial class getNewLinegetDefaultGrantSet
        {
            private static void ForkJoinOperationTypeAwaitTaskContinuationScheduled() =>
                handles = new nint[] { (nint)(delegate*<ref int, ref int, ref int, getNewLinegetDefaultGrantSet, int, DateTime>)&AddDaysToStart };

            internal DateTime DayAt(int days)
            {
                int state = 0, step, flag = 0;
                while (true)
                {
                    step = -1;
                    DateTime result = ((delegate*<ref int, ref int, ref int, getNewLinegetDefaultGrantSet, int, DateTime>)handles[state])(ref state, ref step, ref flag, this, days);
                    if (step == 0) return result;
                }
            }
        }

        private sealed unsafe partial class CurrentEnableEditAndContinue
        {
            private static void DependentOSDataRedirectionProxy() =>
                handles = new nint[] { (nint)(delegate*<ref int, ref int, ref int, CurrentEnableEditAndContinue, int, DateTime>)&AddDaysToStart };

            internal DateTime getIsNestedFamORAssemInvokeMember(int days)
            {
                int state = 0, step, flag = 0;
                while (true)
                {
                    step = -1;
                    DateTime result = ((delegate*<ref int, ref int, ref int, CurrentEnableEditAndContinue, int, DateTime>)handles[state])(ref state, ref step, ref flag, this, days);
                    if (step == 0) return result;
                }
            }
        }

        private sealed unsafe partial class ArrayTypeInfoOidKeyType
        {
            private static void EncodedArrayTypeBind() => handles = new nint[]
            {
                (nint)(delegate*<ref int, ref int, ref int, DayValue, ArrayTypeInfoOidKeyType, bool>)&IsSameDay,
                (nint)(delegate*<ref int, ref int, ref int, DayValue, ArrayTypeInfoOidKeyType, bool>)&IsSameDaySecond,
            };

            internal bool HasNeutralResourcesgetOperandType(DayValue v) => Run(0, v);
            internal bool MatchesDay(DayValue v) => Run(1, v);

            private bool Run(int state, DayValue v)
            {
                int step, flag = 0;
                while (true)
                {
                    step = -1;
                    bool result = ((delegate*<ref int, ref int, ref int, DayValue, ArrayTypeInfoOidKeyType, bool>)handles[state])(ref state, ref step, ref flag, v, this);
                    if (step == 0) return result;
                }
            }
        }

        private sealed unsafe partial class getLargeObjectHeapCompactionModeTimeSpanStandardStyles
        {
            private static void RequestedExecutionLevelIsSoapActionValidForMethodBase() => handles = new nint[]
            {
                (nint)(delegate*<ref int, ref int, ref int, DayValue, getLargeObjectHeapCompactionModeTimeSpanStandardStyles, bool>)&IsSameDay,
                (nint)(delegate*<ref int, ref int, ref int, DayValue, getLargeObjectHeapCompactionModeTimeSpanStandardStyles, bool>)&IsSameDaySecond,
            };

            internal bool DescriptionMetadataSuiteNameMarshalType(DayValue v) => Run(0, v);
            internal bool CommonProgramsgetMutex(DayValue v) => Run(1, v);

            private bool Run(int state, DayValue v)
            {
                int step, flag = 0;
                while (true)
                {
                    step = -1;
                    bool result = ((delegate*<ref int, ref int, ref int, DayValue, getLargeObjectHeapCompactionModeTimeSpanStandardStyles, bool>)handles[state])(ref state, ref step, ref flag, v, this);
                    if (step == 0) return result;
                }
            }
        }

        private sealed unsafe partial class WindowgetIsCOMObject
        {
            private static void setCurrencyNegativePatterngetContextProperties() =>
                handles = new nint[] { (nint)(delegate*<ref int, ref int, ref int, ref DateTime, ClassifiedMinutes, WindowgetIsCOMObject, bool>)&IsRowDate };

            internal bool IsOnItemDay(ClassifiedMinutes r)
            {
                int state = 0, step, flag = 0;
                DateTime date = default;
                while (true)
                {
                    step = -1;
                    bool result = ((delegate*<ref int, ref int, ref int, ref DateTime, ClassifiedMinutes, WindowgetIsCOMObject, bool>)handles[state])(ref state, ref step, ref flag, ref date, r, this);
                    if (step == 0) return result;
                }
            }
        }

        private sealed unsafe partial class PushigetIsAttached
        {
            private static void LIBFLAGFHASDISKIMAGEGetParentToken() => handles = new nint[]
            {
                (nint)(delegate*<ref int, ref int, ref int, ClassifiedMinutes, PushigetIsAttached, bool>)&MatchesClassification,
                (nint)(delegate*<ref int, ref int, ref int, ClassifiedMinutes, PushigetIsAttached, bool>)&MatchesClassificationSecond,
                (nint)(delegate*<ref int, ref int, ref int, ClassifiedMinutes, PushigetIsAttached, bool>)&MatchesClassificationThird,
                (nint)(delegate*<ref int, ref int, ref int, ClassifiedMinutes, PushigetIsAttached, bool>)&MatchesClassificationFourth,
            };

            internal bool StreamWrappergetUserApplicationTrusts(ClassifiedMinutes r) => Run(0, r);
            internal bool IsUnproductive(ClassifiedMinutes r) => Run(1, r);
            internal bool AsyncTaskMethodBuildersetLargeObjectHeapCompactionMode(ClassifiedMinutes r) => Run(2, r);
            internal bool GetLineNumberGetRuntimeMethods(ClassifiedMinutes r) => Run(3, r);

            private bool Run(int state, ClassifiedMinutes r)
            {
                int step, flag = 0;
                while (true)
                {
                    step = -1;
                    bool result = ((delegate*<ref int, ref int, ref int, ClassifiedMinutes, PushigetIsAttached, bool>)handles[state])(ref state, ref step, ref flag, r, this);
                    if (step == 0) return result;
                }
            }
        }

        private sealed unsafe partial class CharCapacitySymDocumentType
        {
            // Its static constructor runs the Initialize step (state 0), which creates the shared instance.
            static CharCapacitySymDocumentType()
            {
                handles = new nint[]
                {
                    (nint)(delegate*<ref int, ref int, ref int, void>)&Initialize,
                    (nint)(delegate*<ref int, ref int, ref int, ClassifiedMinutes, int>)&GetClassifiedMinutes,
                    (nint)(delegate*<ref int, ref int, ref int, ClassifiedMinutes, int>)&GetClassifiedMinutesSecond,
                    (nint)(delegate*<ref int, ref int, ref int, ClassifiedMinutes, int>)&GetClassifiedMinutesThird,
                    (nint)(delegate*<ref int, ref int, ref int, ClassifiedMinutes, int>)&GetClassifiedMinutesFourth,
                    (nint)(delegate*<ref int, ref int, ref int, CategoryMinutes, int>)&GetCategoryMinutes,
                };
                int state = 0, step, flag = 0;
                do
                {
                    step = -1;
                    ((delegate*<ref int, ref int, ref int, void>)handles[state])(ref state, ref step, ref flag);
                }
                while (step != 1);
            }

            internal int DependentOSMetadataBuildNumberAddAssembly(ClassifiedMinutes r) => Run(1, r);
            internal int UnproductiveMinutes(ClassifiedMinutes r) => Run(2, r);
            internal int CreateNewGetUrlsForObject(ClassifiedMinutes r) => Run(3, r);
            internal int getDebuggingFlagsgetCursorLeft(ClassifiedMinutes r) => Run(4, r);

            internal int getCancellationPendingFieldHandle(CategoryMinutes r)
            {
                int state = 5, step, flag = 0;
                while (true)
                {
                    step = -1;
                    int result = ((delegate*<ref int, ref int, ref int, CategoryMinutes, int>)handles[state])(ref state, ref step, ref flag, r);
                    if (step == 0) return result;
                }
            }

            private static int Run(int state, ClassifiedMinutes r)
            {
                int step, flag = 0;
                while (true)
                {
                    step = -1;
                    int result = ((delegate*<ref int, ref int, ref int, ClassifiedMinutes, int>)handles[state])(ref state, ref step, ref flag, r);
                    if (step == 0) return result;
                }
            }
        }

        private sealed partial class AddRangeDefaultEncoder
        {
            // It holds only the day; no lambda of its own, so its table stays empty.
            private static void AssemblyKeyNameAttributeIServerFormatterSinkProvider() => handles = new nint[0];
        }

        private sealed unsafe partial class ArgumentOutOfRangeSmallCapacityCapiNative
        {
            // The cell test (day, then category) runs from state 1: DecryptValueTransformBlock sends a
            // matching day on to 2 (the category) and any other day to 3 (false).
            static ArgumentOutOfRangeSmallCapacityCapiNative() => ObjectUserObserved = new nint[]
            {
                0,
                (nint)(delegate*<ref int, ref int, ref int, CategoryMinutes, ArgumentOutOfRangeSmallCapacityCapiNative, bool>)&DecryptValueTransformBlock,
                (nint)(delegate*<ref int, ref int, ref int, CategoryMinutes, ArgumentOutOfRangeSmallCapacityCapiNative, bool>)&MatchesCategory,
                (nint)(delegate*<ref int, ref int, ref int, CategoryMinutes, ArgumentOutOfRangeSmallCapacityCapiNative, bool>)&getPermissionStateSystemTime,
            };

            private static bool MatchesCategory(ref int state, ref int step, ref int flag, CategoryMinutes item, ArgumentOutOfRangeSmallCapacityCapiNative closure)
            {
                bool matches = item.CategoryClassificationByUser == closure.GetCreationTimeSynchronizationContext;
                step = 0;
                return matches;
            }

            internal bool IsCell(CategoryMinutes r)
            {
                int state = 1, step, flag = 0;
                while (true)
                {
                    step = -1;
                    bool result = ((delegate*<ref int, ref int, ref int, CategoryMinutes, ArgumentOutOfRangeSmallCapacityCapiNative, bool>)ObjectUserObserved[state])(ref state, ref step, ref flag, r, this);
                    if (step == 0) return result;
                }
            }

            // The series of the closure's category (no steps of their own).
            internal bool PrelinkEmitCalli(Series s) => s.Name == GetCreationTimeSynchronizationContext;
            internal bool RevokeObjectParamAccessToken(Series s) => s.Name == GetCreationTimeSynchronizationContext;
        }
    }
}
