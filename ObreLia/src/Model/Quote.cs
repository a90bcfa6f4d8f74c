/*
 * Holds a quote as four private strings: its body, author, source and topic. Each string is read
 * and written through a static getter and setter that take the target and three ref int state
 * slots. Every accessor touches exactly one field and then writes an exit code, and none changes
 * next or resume. The static constructor calls FillQuoteStateTable once, before the first instance
 * is created or any static member is used.
 */
namespace ObreLia.Model
{
    public partial class Quote
    {
        private string quoteBody;
        private string authorName;
        private string sourceName;
        private string topicName;
        /// <summary>
        /// Static, so every Quote instance shares this one table.
        /// </summary>
        private static nint[] stateTable;
        private static void SetAuthor(ref int next, ref int exit, ref int resume, Quote target, string value)
        {
            // Stores the reference as passed, null included; GetAuthor returns that same
            // reference.
            target.authorName = value;
            exit = 0;
        }
        private static string GetAuthor(ref int next, ref int exit, ref int resume, Quote target)
        {
            string result = target.authorName;
            exit = 0;
            return result;
        }
        private static string GetTopic(ref int next, ref int exit, ref int resume, Quote target)
        {
            string result = target.topicName;
            exit = 0;
            return result;
        }
        private static void SetSource(ref int next, ref int exit, ref int resume, Quote target, string value)
        {
            target.sourceName = value;
            exit = 0;
        }
        /// <summary>
        /// Only this getter reports exit code 1. The other Quote accessors report 0.
        /// </summary>
        private static string GetQuoteText(ref int next, ref int exit, ref int resume, Quote target)
        {
            // Returns null for a quote whose body was never set, because string fields default to
            // null.
            string result = target.quoteBody;
            exit = 1;
            return result;
        }
        private static void SetTopic(ref int next, ref int exit, ref int resume, Quote target, string value)
        {
            target.topicName = value;
            exit = 0;
        }
        private static void SetQuoteText(ref int next, ref int exit, ref int resume, Quote target, string value)
        {
            target.quoteBody = value;
            exit = 0;
        }
        private static string GetSource(ref int next, ref int exit, ref int resume, Quote target)
        {
            string result = target.sourceName;
            exit = 0;
            return result;
        }
        static Quote()
        {
            FillQuoteStateTable();
        }
    }
}
