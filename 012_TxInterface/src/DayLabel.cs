/*
 * A Windows Forms label that shows a day value with an optional direction marker in front of it
 * and can be shaded to show selection. BillToDateDirection chooses the marker, and DayText
 * rebuilds the label's Text around the bare value whenever the direction changes. DayText's getter
 * strips the markers back out. SelectDay darkens BaseBackgroundColour and UnselectDay restores it,
 * so both follow whatever base colour was last set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TxInterface
{
    public class DayLabel : Label
    {
        #region Declarations

        public enum BillToDateDirections
        {
            None,
            Advance,
            Arrears,
            ThresholdAdvance,
            ThresholdArrears
        }

        private BillToDateDirections _billToDateDirection = BillToDateDirections.None;
        /// <summary>
        /// Amount subtracted from each RGB channel of the base colour by SelectDay.
        /// </summary>
        private int _shadeDifference = 50;
        private Color _baseBackgroundColour = SystemColors.Control;
        private Image _backGroundImage;

        #endregion

        #region Properties

        /// <summary>
        /// Write-only: stores the image and shows it at once through the label's Image.
        /// </summary>
        public Image baseBackGroundImage
        {
            set
            {
                _backGroundImage = value;
                Image = value;
            }
        }

        public Color BaseBackgroundColour
        {
            get => _baseBackgroundColour;
            set
            {
                _baseBackgroundColour = value;
                BackColor = value;
                // A black or (35,35,35) base gets white text for contrast; any other base resets
                // to the system control text colour.
                if (_baseBackgroundColour == Color.Black ||_baseBackgroundColour== Color.FromArgb(35,35,35))
                {
                    ForeColor = Color.White;
                }
                else
                {
                    ForeColor = SystemColors.ControlText;
                }
            }
        }

        public BillToDateDirections BillToDateDirection
        {
            get => _billToDateDirection;

            set
            {
                _billToDateDirection = value;
                // Reassigning DayText to itself reads the bare value with markers removed and
                // writes it back with the new direction's marker, e.g. "> 12" switched to Arrears
                // becomes "< 12".
                DayText = DayText;
            }
        }

        public string DayText
        {
            // Removes every space, not only the padding after the marker, so a value containing
            // inner spaces comes back without them.
            get =>
                // Text has <,>,< < or > > and space
                Text.Replace("<", "").Replace(">", "").Replace(" ", "");
            set
            {
                // Text needs to be inserted with <,>,< < or > > and space
                if (value.Length == 1)
                {
                    switch (_billToDateDirection)
                    {
                        case BillToDateDirections.None:
                            Text = value ?? "";
                            break;
                        case BillToDateDirections.Advance:
                            Text = @">  " + value;
                            break;
                        case BillToDateDirections.Arrears:
                            Text = @"<  " + value;
                            break;
                        case BillToDateDirections.ThresholdAdvance:
                            Text = @">>" + value;
                            break;
                        case BillToDateDirections.ThresholdArrears:
                            Text = @"<<" + value;
                            break;
                    }
                }
                else
                {
                    switch (_billToDateDirection)
                    {
                        case BillToDateDirections.None:
                            Text = value ?? "";
                            break;
                        case BillToDateDirections.Advance:
                            Text = @"> " + value;
                            break;
                        case BillToDateDirections.Arrears:
                            Text = @"< " + value;
                            break;
                        case BillToDateDirections.ThresholdAdvance:
                            Text = @">>" + value;
                            break;
                        case BillToDateDirections.ThresholdArrears:
                            Text = @"<<" + value;
                            break;
                    }
                }
            }
        }

        public int DayCounter { get; set; }

        public int WeekCounter { get; set; }

        #endregion

        #region Methods

        public void SelectDay()
        {
            // Each channel drops by 50 and is clamped at 0, so (240,240,240) becomes (190,190,190)
            // and (35,35,35) becomes (0,0,0); the three-argument FromArgb gives a fully opaque
            // colour.
            BackColor = Color.FromArgb(
                Math.Max(_baseBackgroundColour.R - _shadeDifference, 0),
                Math.Max(_baseBackgroundColour.G - _shadeDifference, 0),
                Math.Max(_baseBackgroundColour.B - _shadeDifference, 0));
        }

        public void UnselectDay()
        {
            // Only BackColor changes; ForeColor keeps the value chosen when the base colour was
            // set.
            BackColor = _baseBackgroundColour;
        }
        

        #endregion
    }
}
