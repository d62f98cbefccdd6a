using System.Windows;
using BrivoRia;
using BrivoRia.BusinessLayer;
using BrivoRia.BusinessLayer.ConstantsText;
using BrivoRia.BusinessLayer.Entities;
using DevExpress.XtraBars;
using ProductMatch.Common.UI.Controls;
using DevExpress.XtraRichEdit;
using ProductMatch.Common.UI.Help;
using BrivoRia.BusinessLayer.Properties;
using BrivoRia.Core.DefinitionHierarchy;
using BrivoRia.Core.Dictionary;
using BrivoRia.Core;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Services;

namespace BrivoRia.Hierarchy
{
    public partial class HierarchyTreeControl : BaseUserControl, IControlHelp
    {
    }
}
