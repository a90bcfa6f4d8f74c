namespace ObreLia.Model
{
    /// <summary>A motivational quote as the quotes file holds it.</summary>
    public unsafe partial class Quote
    {
        /// <summary>
        /// Each property passes its own pair of indices, an even getter and the odd setter after
        /// it, so 0 and 1 belong to QuoteText. Reordering FillQuoteStateTable breaks these pairs.
        /// </summary>
        public string QuoteText { get => GetValue(0); set => SetValue(1, value); }

        public string Author { get => GetValue(2); set => SetValue(3, value); }

        public string Source { get => GetValue(4); set => SetValue(5, value); }

        public string Topic { get => GetValue(6); set => SetValue(7, value); }

        /// <summary>Runs an accessor from its entry state; its one step reports an exit code and ends it.</summary>
        private string GetValue(int state)
        {
            // exit starts at -1 and the accessor overwrites it; neither exit nor resume is read
            // after the call.
            int exit = -1, resume = 0;
            // The cast has to match what is stored at that index. Calling a setter's entry as a
            // getter, or the reverse, goes through the wrong signature.
            return ((delegate*<ref int, ref int, ref int, Quote, string>)stateTable[state])(ref state, ref exit, ref resume, this);
        }

        private void SetValue(int state, string value)
        {
            int exit = -1, resume = 0;
            ((delegate*<ref int, ref int, ref int, Quote, string, void>)stateTable[state])(ref state, ref exit, ref resume, this, value);
        }

        private static void FillQuoteStateTable()
        {
            // The position of each entry is the index the properties above pass, so adding or
            // moving one shifts every later index.
            stateTable = new nint[]
            {
                (nint)(delegate*<ref int, ref int, ref int, Quote, string>)&GetQuoteText,
                (nint)(delegate*<ref int, ref int, ref int, Quote, string, void>)&SetQuoteText,
                (nint)(delegate*<ref int, ref int, ref int, Quote, string>)&GetAuthor,
                (nint)(delegate*<ref int, ref int, ref int, Quote, string, void>)&SetAuthor,
                (nint)(delegate*<ref int, ref int, ref int, Quote, string>)&GetSource,
                (nint)(delegate*<ref int, ref int, ref int, Quote, string, void>)&SetSource,
                (nint)(delegate*<ref int, ref int, ref int, Quote, string>)&GetTopic,
                (nint)(delegate*<ref int, ref int, ref int, Quote, string, void>)&SetTopic,
            };
        }
    }
}
