/*
 * Holds an immutable triple of an id, a productivity classification and a record timestamp, with
 * equality and hashing by value across all three fields. The fields are set once by the
 * constructor and read only through properties, so equal instances stay equal and keep the same
 * hash.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace ObreLia.GraphRelatedFn.Productivity;

internal sealed class ProductivityRecord<T0, T1, T2>
{
    /// <summary>
    /// Backing fields are hidden from the debugger's variable view, so only the matching properties
    /// show there.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly T0 id;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly T1 productivityClassification;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly T2 recordTs;

    public ProductivityRecord(T0 id, T1 productivityClassification, T2 recordTs)
    {
        this.id = id; this.productivityClassification = productivityClassification; this.recordTs = recordTs;
    }

    public T2 RecordTs => recordTs;

    [DebuggerHidden]
    public override int GetHashCode()
    {
        // Starts from a fixed seed, then for each field in declaration order multiplies the
        // running value by the same constant and adds that field's hash, so field order matters; a
        // null field adds 0 through the default comparer.
        return ((((unchecked(-254366885 * -1521134295) + EqualityComparer<T0>.Default.GetHashCode(id)) * -1521134295 + EqualityComparer<T1>.Default.GetHashCode(productivityClassification)) * -1521134295 + EqualityComparer<T2>.Default.GetHashCode(recordTs)));
    }

    [DebuggerHidden]
    public override bool Equals(object value)
    {
        if ((object)this == value)
        {
            return true;
        }
        // The class is sealed, so the cast succeeds only for this exact closed generic type; a
        // null argument or any other type gives false.
        ProductivityRecord<T0, T1, T2> other = value as ProductivityRecord<T0, T1, T2>;
        if (other == null)
        {
            return false;
        }
        if (!EqualityComparer<T0>.Default.Equals(id, other.id))
        {
            return false;
        }
        if (!EqualityComparer<T1>.Default.Equals(productivityClassification, other.productivityClassification))
        {
            return false;
        }
        if (!EqualityComparer<T2>.Default.Equals(recordTs, other.recordTs))
        {
            return false;
        }
        return true;
    }

    public T1 ProductivityClassification => productivityClassification;

    public T0 Id => id;
}
