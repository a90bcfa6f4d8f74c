using System;

namespace ObreLia.Utility
{
    /// <summary>One day's productive, unproductive, neutral and idle minutes.</summary>
    public class ProductiveNeutral
    {
        public DateTime dt { get; set; }
        public int ProductiveMins { get; set; }
        public int UnProductiveMins { get; set; }
        public int NeutralMins { get; set; }
        public int IdleMins { get; set; }
    }
}
