/*
 * Holds money display and validation settings as plain fields with defaults: balance validation
 * on, precision 4, two decimal places, no explicit plus or minus sign, negatives in red and
 * positives in blue. Setters store values as given, with no range checks.
 */
using System;
using System.Drawing;

namespace ELLADOR.KeepMoney.Configuration
{
    public sealed class AceMoney
    {
        private bool purseBalanceCanNotModify = true;
        /// <summary>
        /// Marked obsolete, so any use of this property raises a compiler warning; its default is
        /// still true.
        /// </summary>
        [Obsolete("暂停使用")]
        public bool PurseBalanceCanNotModify
        {
            get
            {
                return purseBalanceCanNotModify;
            }
            set
            {
                purseBalanceCanNotModify = value;
            }
        }

        private bool validationBalance = true;
        public bool ValidationBalance
        {
            get
            {
                return validationBalance;
            }
            set
            {
                validationBalance = value;
            }
        }

        private int precision = 4;
        public int Precision
        {
            get
            {
                return precision;
            }
            set
            {
                precision = value;
            }
        }

        private int decimalDigits = 2;
        /// <summary>
        /// DecimalPlaces is backed by decimalDigits and is separate from Precision; neither setter
        /// rejects negative values.
        /// </summary>
        public int DecimalPlaces
        {
            get
            {
                return decimalDigits;
            }
            set
            {
                decimalDigits = value;
            }
        }

        private bool showPlus = false;
        public bool ShowPlus
        {
            get
            {
                return showPlus;
            }
            set
            {
                showPlus = value;
            }
        }

        private bool showMinus = false;
        public bool ShowMinus
        {
            get
            {
                return showMinus;
            }
            set
            {
                showMinus = value;
            }
        }

        /// <summary>
        /// Colors are kept as ARGB ints so they store as plain numbers, and Color.FromArgb turns
        /// them back into colors. Red with full alpha gives a negative int.
        /// </summary>
        private int minusColor = Color.Red.ToArgb();
        public int MinusColor
        {
            get
            {
                return minusColor;
            }
            set
            {
                minusColor = value;
            }
        }

        private int plusColor = Color.Blue.ToArgb();
        public int PlusColor
        {
            get
            {
                return plusColor;
            }
            set
            {
                plusColor = value;
            }
        }
    }
}
