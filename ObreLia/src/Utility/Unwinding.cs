using System;
using System.Linq;
using System.Runtime.ExceptionServices;

namespace ObreLia.Utility
{
    /// <summary>
    /// Where a dispatcher of flattened steps stands in its protected regions: a leave runs the finally
    /// states of the regions left, innermost first, then goes to the resume state; an exception runs
    /// the finally states of every region round its state, then is thrown again.
    /// </summary>
    internal struct Unwinding
    {
        private readonly (int First, int Last, int Finally)[] regions;
        private int[] pending;
        private int index, target;
        private ExceptionDispatchInfo thrown;

        public Unwinding((int First, int Last, int Finally)[] regions)
        {
            this.regions = regions;
            pending = new int[0];
            index = target = 0;
            thrown = null;
        }

        private int[] FinallyStates(int at, int to) =>
            regions.Where(r => at >= r.First && at <= r.Last && !(to >= r.First && to <= r.Last)).Select(r => r.Finally).ToArray();

        public bool Protects(int at) => thrown == null && FinallyStates(at, -1).Length > 0;

        public int Leave(int at, int resume)
        {
            pending = FinallyStates(at, resume);
            index = 0;
            target = resume;
            return EndFinally();
        }

        public int Unwind(int at, Exception exception)
        {
            thrown = ExceptionDispatchInfo.Capture(exception);
            pending = FinallyStates(at, -1);
            index = 0;
            return EndFinally();
        }

        public int EndFinally()
        {
            if (index < pending.Length) return pending[index++];
            thrown?.Throw();
            return target;
        }
    }
}
