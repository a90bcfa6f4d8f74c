namespace ObreLia.Model
{
    public partial class Quote
    {
        /// <summary>
        /// The four text fields have no initializer, so each stays null until its setter runs.
        /// </summary>
        private string firstText;
        private string secondText;
        private string thirdText;
        private string fourthText;
        private static nint[] stateTable;
        private static void SetSecondText(ref int state, ref int branch, ref int reserved, Quote target, string value)
        {
            target.secondText = value;
            branch = 0;
        }
        private static string GetSecondText(ref int state, ref int branch, ref int reserved, Quote target)
        {
            string result = target.secondText;
            branch = 0;
            return result;
        }
        private static string GetFourthText(ref int state, ref int branch, ref int reserved, Quote target)
        {
            string result = target.fourthText;
            branch = 0;
            return result;
        }
        private static void SetThirdText(ref int state, ref int branch, ref int reserved, Quote target, string value)
        {
            target.thirdText = value;
            branch = 0;
        }
        /// <summary>
        /// Only this getter reports branch 1. The other Quote accessors report 0.
        /// </summary>
        private static string GetFirstText(ref int state, ref int branch, ref int reserved, Quote target)
        {
            string result = target.firstText;
            branch = 1;
            return result;
        }
        private static void SetFourthText(ref int state, ref int branch, ref int reserved, Quote target, string value)
        {
            target.fourthText = value;
            branch = 0;
        }
        private static void SetFirstText(ref int state, ref int branch, ref int reserved, Quote target, string value)
        {
            target.firstText = value;
            branch = 0;
        }
        private static string GetThirdText(ref int state, ref int branch, ref int reserved, Quote target)
        {
            string result = target.thirdText;
            branch = 0;
            return result;
        }
        /// <summary>
        /// Runs once, before the first Quote is created or any static member is used. A failure
        /// here makes Quote unusable.
        /// </summary>
        static Quote()
        {
            GenerateManifestsetUseAttribute();
        }
    }
}
