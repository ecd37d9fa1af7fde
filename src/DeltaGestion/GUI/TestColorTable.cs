/*
 * Overrides the menu colours of a ProfessionalColorTable: light blue (130, 200, 255) for hovered
 * items, item borders and the menu border, and purple (170, 146, 208) for pressed items and
 * separators.
 */
using System.Windows.Forms;
using System.Drawing;

namespace DeltaGestion.GUI
{
    public class TestColorTable : ProfessionalColorTable
    {
        public override Color MenuItemSelected
        {
            get 
            {
                return Color.FromArgb(130, 200, 255);
            }
        }

        public override Color MenuItemBorder
        {
            get
            {
                return Color.FromArgb(130, 200, 255);
            }
        }

        public override Color MenuItemSelectedGradientBegin
        {
            get
            {
                return Color.FromArgb(130, 200, 255);
            }
        }

        public override Color MenuItemSelectedGradientEnd
        {
            get
            {
                return Color.FromArgb(130, 200, 255);
            }
        }


        /// <summary>
        /// Begin and end of the pressed gradient are both (170, 146, 208), so a pressed item is
        /// filled with one flat purple instead of a gradient.
        /// </summary>
        public override Color MenuItemPressedGradientBegin
        {
            get
            {
                return Color.FromArgb(170, 146, 208);
            }
        }

        public override Color MenuItemPressedGradientEnd
        {
            get
            {
                return Color.FromArgb(170, 146, 208);
            }
        }

        public override Color MenuBorder
        {
            get
            {
                return Color.FromArgb(130, 200, 255);
            }
        }

        /// <summary>
        /// Dark and light separator colours are the same, so the usual two-tone separator line
        /// draws as a single purple line.
        /// </summary>
        public override Color SeparatorDark
        {
            get
            {
                return Color.FromArgb(170, 146, 208);
            }
        }

        public override Color SeparatorLight
        {
            get
            {
                return Color.FromArgb(170, 146, 208);
            }
        }


    }
}
