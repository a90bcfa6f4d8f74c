// Declarations that issue 8 fills; each throws until it lands.
using System;
using System.Runtime.CompilerServices;

namespace ObreLia.CustomControl
{
    public partial class UcMyGoals
    {
        private void SaveGoals() => throw new NotImplementedException("issue 8");
        public void LoadMyData() => throw new NotImplementedException("issue 8");
        private static void InitStateHandles() => throw new NotImplementedException("issue 8");
        private sealed partial class CharFilters
        {
            internal bool IsAllowedCharA(char c) => throw new NotImplementedException("issue 8");
            internal bool IsAllowedCharB(char c) => throw new NotImplementedException("issue 8");
            internal bool IsAllowedCharC(char c) => throw new NotImplementedException("issue 8");
            internal bool IsAllowedCharD(char c) => throw new NotImplementedException("issue 8");
            internal bool IsAllowedCharE(char c) => throw new NotImplementedException("issue 8");
        }
        private partial struct SaveGoalsStateMachine
        {
            public void MoveNext() => throw new NotImplementedException("issue 8");
            public void SetStateMachine(IAsyncStateMachine stateMachine) => throw new NotImplementedException("issue 8");
            private static void InitStateHandles() => throw new NotImplementedException("issue 8");
        }
    }
}
