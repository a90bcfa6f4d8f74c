/*
 * Holds an immutable record of an id, a count and a unique count of apps in the taskbar, a
 * timestamp and a rounded timestamp, compared and hashed by value across all five fields. The
 * constructor is the only place the fields are set. GetHashCode and Equals both cover every field,
 * so two instances that are equal always produce the same hash and can be used as dictionary or
 * set keys.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace ObreLia.GraphRelatedFn.Taskbar;

internal sealed class TaskbarRecord<T0, T1, T2, T3, T4>
{
    /// <summary>
    /// Hidden from the debugger so that only the public properties appear when inspecting an
    /// instance.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly T0 id;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly T1 appInTaskbarCount;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly T2 appInTaskbarUniqueCount;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly T3 recordTs;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly T4 roundedRecordTs;

    public TaskbarRecord(T0 id, T1 appInTaskbarCount, T2 appInTaskbarUniqueCount, T3 recordTs, T4 roundedRecordTs)
    {
        this.id = id; this.appInTaskbarCount = appInTaskbarCount; this.appInTaskbarUniqueCount = appInTaskbarUniqueCount; this.recordTs = recordTs; this.roundedRecordTs = roundedRecordTs;
    }

    public T4 RoundedRecordTs => roundedRecordTs;

    [DebuggerHidden]
    public override int GetHashCode()
    {
        // Uses a per-class seed, then a multiply-and-add step for each of the five fields in
        // declaration order. Because recordTs and roundedRecordTs are hashed separately, records
        // that share a rounded timestamp but differ in the raw one are still different keys.
        return (((((unchecked(-1248936641 * -1521134295) + EqualityComparer<T0>.Default.GetHashCode(id)) * -1521134295 + EqualityComparer<T1>.Default.GetHashCode(appInTaskbarCount)) * -1521134295 + EqualityComparer<T2>.Default.GetHashCode(appInTaskbarUniqueCount)) * -1521134295 + EqualityComparer<T3>.Default.GetHashCode(recordTs)) * -1521134295 + EqualityComparer<T4>.Default.GetHashCode(roundedRecordTs));
    }

    public T1 AppInTaskbarCount => appInTaskbarCount;

    public T2 AppInTaskbarUniqueCount => appInTaskbarUniqueCount;

    public T3 RecordTs => recordTs;

    [DebuggerHidden]
    public override bool Equals(object value)
    {
        // A same-reference check returns early, before any field comparison.
        if ((object)this == value)
        {
            return true;
        }
        TaskbarRecord<T0, T1, T2, T3, T4> other = value as TaskbarRecord<T0, T1, T2, T3, T4>;
        if (other == null)
        {
            return false;
        }
        // Fields are compared in declaration order and the first mismatch returns false; the
        // default comparer treats two null values as equal.
        if (!EqualityComparer<T0>.Default.Equals(id, other.id))
        {
            return false;
        }
        if (!EqualityComparer<T1>.Default.Equals(appInTaskbarCount, other.appInTaskbarCount))
        {
            return false;
        }
        if (!EqualityComparer<T2>.Default.Equals(appInTaskbarUniqueCount, other.appInTaskbarUniqueCount))
        {
            return false;
        }
        if (!EqualityComparer<T3>.Default.Equals(recordTs, other.recordTs))
        {
            return false;
        }
        if (!EqualityComparer<T4>.Default.Equals(roundedRecordTs, other.roundedRecordTs))
        {
            return false;
        }
        return true;
    }

    public T0 Id => id;
}
