using Microsoft.EntityFrameworkCore;
using Microsoft.Win32;
using ObreLia.CustomControl;
using ObreLia.GraphRelatedFn;
using ObreLia.Model;
using System.Management;

namespace ObreLia.Utility
{
    public partial class ProgramCommonFn
    {
    }
}
