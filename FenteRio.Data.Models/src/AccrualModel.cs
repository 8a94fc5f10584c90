/*
 * Accrual and accrual-post models built on the Base.AccrualModel types. Accrual adds a row color
 * string, three Show hour totals that are stored as plain decimals, and two properties whose
 * getters recompute their value from base fields on every read: cPaycode from nPayCode and
 * cExpCode, and IsImportReset from cPostType.
 */
using System;
using FenteRio.Data.Enumerations;

namespace FenteRio.Data.Models
{
    namespace AccrualModel
    {
        public class Accrual : Base.AccrualModel.Accrual
        {
            private string _cPaycode = "";
            private bool _isImportReset = false;
            public string cRowColor { get; set; }

            private decimal _ShowAccHours;
            private decimal _ShowAdjustHours;
            private decimal _ShowAccHoursandAdjustHours;

            /// <summary>
            /// Rebuilt on each get. For example, nPayCode 12 with cExpCode " AB " gives "12[AB]",
            /// and a null cExpCode gives "". The next get overwrites whatever the setter stored, so
            /// assigning this property does not change what is read.
            /// </summary>
            public string cPaycode
            {
                get
                {
                    if (cExpCode != null)
                    {
                        _cPaycode = this.nPayCode.ToString()+"["+ this.cExpCode.Trim() +"]";
                    }else
                    {
                        _cPaycode = "";
                    }
                    
                    return _cPaycode;
                }
                set
                {
                    _cPaycode = value;
                }
            }

            /// <summary>
            /// True only when cPostType, once trimmed, is exactly "+", and cPostType must be
            /// non-null before this is read. As with cPaycode, a set value is replaced on the next
            /// get.
            /// </summary>
            public bool IsImportReset
            {
                get
                {
                    if (this.cPostType.Trim() == "+")
                    {
                        _isImportReset = true;
                    }else
                    {
                        _isImportReset = false;
                    }
                    return _isImportReset;
                }
                set
                {
                    _isImportReset = value;
                }
            }
            
            public decimal ShowAccHours { get { return _ShowAccHours; } set { _ShowAccHours = value; } }
            public decimal ShowAdjustHours { get { return _ShowAdjustHours; } set { _ShowAdjustHours = value; } }
            public decimal ShowAccHoursandAdjustHours { get { return _ShowAccHoursandAdjustHours; } set { _ShowAccHoursandAdjustHours = value; } }

            public Accrual() : base()
            {
            }

        }
      
        public class AccrualPost : Base.AccrualModel.AccrualPost
        {
            public AccrualPost() : base()
            {
            }
        }
    }
}
