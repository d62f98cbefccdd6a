/*
 * Shows one regex trigger as a workspace item: a name label, a one-line text for the item's
 * quantifier options, and a radial background tint. The item keeps a RegexProperties object and
 * listens to its changes, so editing the options rewrites the option text and passes the change on
 * through OnPropertyChanged. Trigger has to be assigned before the control loads or BuildRegEx
 * runs, since both read it without a null check. BuildRegEx combines the trigger's expression with
 * the current properties through RegexHelper.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Media;
using BrivoRia.Core.Entities.Data.PropertyObjects;
using BrivoRia.Core.Helpers;
using BrivoRia.Storage.MsSqlStorage;

namespace BrivoRia.WPFControls.RegEx
{
    /// <summary>
    /// Interaction logic for WorkspaceRegExItem
    /// </summary>
    public partial class WorkspaceRegExItem
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WorkspaceRegExItem"/> class.
        /// </summary>
        public WorkspaceRegExItem()
            : this(null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WorkspaceRegExItem" /> class.
        /// </summary>
        /// <param name="properties">The properties.</param>
        public WorkspaceRegExItem(RegexProperties properties)
        {
            this.InitializeComponent();
            // A null argument, which the parameterless constructor always passes, gets a default
            // RegexProperties, so the subscription below always has an object to attach to.
            this.Properties = properties ?? new RegexProperties();
            this.Properties.PropertyChanged += this.PropertiesPropertyChanged;
        }

        public Regexp Trigger { get; set; }

        public RegexProperties Properties { get; set; }

        /// <summary>
        /// Builds the reg ex.
        /// </summary>
        /// <returns></returns>
        public string BuildRegEx()
        {
            // The stored Trigger expression stays unchanged; the quantifier and greediness from
            // Properties are applied through RegexHelper each time this is called.
            return RegexHelper.ApplyRegexPropertiesToRegex(this.Trigger.Expression, this.Properties);
        }

        /// <summary>
        /// Sets the backgroupnd.
        /// </summary>
        /// <param name="color">The color.</param>
        public void SetBackgroupnd(Color color)
        {
            // The white stop at offset -0.5 sits before the centre, so the centre is already a
            // blend of white and the colour, and past offset 0.3 the colour fills the rest.
            var rBrush = new RadialGradientBrush(new GradientStopCollection
            {
                new GradientStop(Colors.White, -0.5), new GradientStop(color, 0.3)
            });
            this.MainGrid.Background = rBrush;
        }

        private void PropertiesPropertyChanged(object sender, EventArgs e)
        {
            this.SetOptionTextBlock();
            // The text is rebuilt before the change is passed on, so listeners see an item whose
            // label already matches the new options.
            this.OnPropertyChanged(e);
        }

        private void SetOptionTextBlock()
        {
            var sb = new StringBuilder();
            switch (this.Properties.Quantifier)
            {
                case RegexQuantifiers.None:
                    // Returns early so that None never shows the non-greedy suffix, even when
                    // Greedy is false.
                    this.OptionsTextBlock.Text = string.Empty;
                    return;
                case RegexQuantifiers.ZeroOrMore:
                    sb.Append("Zero or more");
                    break;
                case RegexQuantifiers.OneOrMore:
                    sb.Append("One or more");
                    break;
                case RegexQuantifiers.ZeroOrOne:
                    sb.Append("Zero or one");
                    break;
                case RegexQuantifiers.FromNtoM:
                    // For example From = 2, To = 5 with Greedy false gives "From 2 to 5 non
                    // greedy".
                    sb.AppendFormat("From {0} to {1}", this.Properties.From, this.Properties.To);
                    break;
                case RegexQuantifiers.AtLeastN:
                    sb.AppendFormat("At least {0}", this.Properties.From);
                    break;
                case RegexQuantifiers.ExactlyN:
                    sb.AppendFormat("Exactly {0}", this.Properties.From);
                    break;
            }
            // A quantifier value with no case leaves the builder empty, so the text is then only "
            // non greedy" or nothing.
            if (!this.Properties.Greedy)
            {
                sb.Append(" non greedy");
            }
            this.OptionsTextBlock.Text = sb.ToString();
        }

        private void WorkspaceRegExItem_OnLoaded(object sender, RoutedEventArgs e)
        {
            this.NameTextBlock.Text = this.Trigger.Name;
            // The option text is built again on load because property changes made before loading
            // were shown while the template had not yet been displayed.
            this.SetOptionTextBlock();
        }
    }
}
