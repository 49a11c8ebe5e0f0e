/*
 * Holds one row of the stock list: display fields copied from a layout, plus the ID that
 * ChangeStockWindow uses to find that layout again. PartNumberSort supplies a text key that orders
 * part numbers sensibly.
 */
using System;

namespace Telranix.ChangeStock
{
    public class StockItem
    {

        public StockItem() {

        }

        public StockItem(int id) {
            _ID = id;
        }

        private int _ID;
        public int ID {
            get { return _ID; }
            set { _ID = value; }
        }

        private string _Name;
        public string Name {
            get { return _Name; }
            set { _Name = value; }
        }

        private string _PartNumber;
        public string PartNumber {
            get { return _PartNumber; }
            set { _PartNumber = value; }
        }


        /// <summary>
        /// All-digit part numbers are padded with zeros to 10 characters, so text comparison
        /// matches numeric order. For example, "7" becomes "0000000007" and sorts before
        /// "0000000012". Numbers holding any other character, or already 10 or more digits long,
        /// are returned unchanged. An empty string counts as all digits and becomes ten zeros, and
        /// null yields "".
        /// </summary>
        public string PartNumberSort {
            get { 
                if (_PartNumber == null) {
                    return "";
                }

                bool isDigitOnly = true;
                for (int i = 0; i < _PartNumber.Length; i++) {
                    if (Char.IsDigit(_PartNumber[i]) == false) {
                        isDigitOnly = false;
                        break;
                    }
                }

                if (isDigitOnly) {
                    return _PartNumber.PadLeft(10, '0');
                }
                else {
                    return _PartNumber;
                }
            }
        }


        private string _Size;
        public string Size {
            get { return _Size; }
            set { _Size = value; }
        }

        private string _Description;
        public string Description {
            get { return _Description; }
            set { _Description = value; }
        }

        private string _Vendor;
        public string Vendor {
            get { return _Vendor; }
            set { _Vendor = value; }
        }

        private string _FileName;
        public string FileName {
            get { return _FileName; }
            set { _FileName = value; }
        }
    }
}
