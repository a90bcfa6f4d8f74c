/*
 * Carries one immutable row of user settings with value equality over all nine fields. The fields
 * are the id, the max application count, the club-same-name-applications setting, the minimum
 * productivity percent, the minimum total hours per day, week and month, the flash motivational
 * setting and the logged-in user's email. Each field is assigned once in the constructor and read
 * through a property. Equals and GetHashCode both cover every field, so a change to any single
 * setting produces a row that no longer equals the old one.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace ObreLia.GraphRelatedFn.UserSettings;

internal sealed class UserSettingsRow<T0, T1, T2, T3, T4, T5, T6, T7, T8>
{
    /// <summary>
    /// Backing fields are hidden from the debugger, so an inspected row lists only its properties.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly T0 id;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly T1 maxApplicationCount;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly T2 clubSameNameApplications;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly T3 productivityPercentMinLimit;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly T4 minTotHrPerDayLimit;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly T5 flashMotivational;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly T6 loggedUserEmail;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly T7 minTotalHrPerWeekLimit;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly T8 minTotalHrPerMonthLimit;

    /// <summary>
    /// Parameters map one-to-one onto fields in the same order. Nothing is validated, so null or
    /// out-of-range values are stored exactly as given.
    /// </summary>
    public UserSettingsRow(T0 id, T1 maxApplicationCount, T2 clubSameNameApplications, T3 productivityPercentMinLimit, T4 minTotHrPerDayLimit, T5 flashMotivational, T6 loggedUserEmail, T7 minTotalHrPerWeekLimit, T8 minTotalHrPerMonthLimit)
    {
        this.id = id; this.maxApplicationCount = maxApplicationCount; this.clubSameNameApplications = clubSameNameApplications; this.productivityPercentMinLimit = productivityPercentMinLimit; this.minTotHrPerDayLimit = minTotHrPerDayLimit; this.flashMotivational = flashMotivational; this.loggedUserEmail = loggedUserEmail; this.minTotalHrPerWeekLimit = minTotalHrPerWeekLimit; this.minTotalHrPerMonthLimit = minTotalHrPerMonthLimit;
    }

    public T5 FlashMotivational => flashMotivational;

    [DebuggerHidden]
    public override int GetHashCode()
    {
        // Starts from a fixed seed and folds in each of the nine fields with a multiply-then-add
        // step, in declaration order. A null field such as loggedUserEmail adds 0 instead of
        // throwing, because the default comparer handles null.
        return (((((((unchecked((1877351441 * -1521134295) + EqualityComparer<T0>.Default.GetHashCode(id)) * -1521134295 + EqualityComparer<T1>.Default.GetHashCode(maxApplicationCount)) * -1521134295 + EqualityComparer<T2>.Default.GetHashCode(clubSameNameApplications)) * -1521134295 + EqualityComparer<T3>.Default.GetHashCode(productivityPercentMinLimit)) * -1521134295 + EqualityComparer<T4>.Default.GetHashCode(minTotHrPerDayLimit)) * -1521134295 + EqualityComparer<T5>.Default.GetHashCode(flashMotivational)) * -1521134295 + EqualityComparer<T6>.Default.GetHashCode(loggedUserEmail)) * -1521134295 + EqualityComparer<T7>.Default.GetHashCode(minTotalHrPerWeekLimit)) * -1521134295 + EqualityComparer<T8>.Default.GetHashCode(minTotalHrPerMonthLimit);
    }

    public T1 MaxApplicationCount => maxApplicationCount;

    public T3 ProductivityPercentMinLimit => productivityPercentMinLimit;

    public T4 MinTotHrPerDayLimit => minTotHrPerDayLimit;

    public T0 Id => id;

    [DebuggerHidden]
    public override bool Equals(object value)
    {
        if ((object)this == value)
        {
            return true;
        }
        // Only an instance of exactly this closed generic type can match, because the class is
        // sealed; a null argument also ends here with false.
        UserSettingsRow<T0, T1, T2, T3, T4, T5, T6, T7, T8> other = value as UserSettingsRow<T0, T1, T2, T3, T4, T5, T6, T7, T8>;
        if (other == null)
        {
            return false;
        }
        // Checks run in declaration order and stop at the first field that differs, so the later
        // fields are not compared at all.
        if (!EqualityComparer<T0>.Default.Equals(id, other.id))
        {
            return false;
        }
        if (!EqualityComparer<T1>.Default.Equals(maxApplicationCount, other.maxApplicationCount))
        {
            return false;
        }
        if (!EqualityComparer<T2>.Default.Equals(clubSameNameApplications, other.clubSameNameApplications))
        {
            return false;
        }
        if (!EqualityComparer<T3>.Default.Equals(productivityPercentMinLimit, other.productivityPercentMinLimit))
        {
            return false;
        }
        if (!EqualityComparer<T4>.Default.Equals(minTotHrPerDayLimit, other.minTotHrPerDayLimit))
        {
            return false;
        }
        if (!EqualityComparer<T5>.Default.Equals(flashMotivational, other.flashMotivational))
        {
            return false;
        }
        // The email uses the default comparer for T6; when T6 is string, that comparison is
        // ordinal and case-sensitive, so addresses that differ only in case make the rows unequal.
        if (!EqualityComparer<T6>.Default.Equals(loggedUserEmail, other.loggedUserEmail))
        {
            return false;
        }
        if (!EqualityComparer<T7>.Default.Equals(minTotalHrPerWeekLimit, other.minTotalHrPerWeekLimit))
        {
            return false;
        }
        if (!EqualityComparer<T8>.Default.Equals(minTotalHrPerMonthLimit, other.minTotalHrPerMonthLimit))
        {
            return false;
        }
        // Reached only when all nine fields have matched.
        return true;
    }

    public T6 LoggedUserEmail => loggedUserEmail;

    public T2 ClubSameNameApplications => clubSameNameApplications;

    public T7 MinTotalHrPerWeekLimit => minTotalHrPerWeekLimit;

    public T8 MinTotalHrPerMonthLimit => minTotalHrPerMonthLimit;
}
