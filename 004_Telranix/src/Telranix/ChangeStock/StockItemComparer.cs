/*
 * Orders StockItem objects by one chosen text field, ascending or descending, for use with
 * List.Sort.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace Telranix.ChangeStock
{
    public class StockItemComparer : IComparer<StockItem>
    {

        #region enum & variables

        public enum CompareBy {
            PartNumber,
            Size,
            Description,
            Vendor
        }

        public enum Type {
            Asc,
            Desc
        }

        private CompareBy _compareBy;
        private Type _type;
        #endregion

        /// <summary>
        /// Field and direction are fixed at construction, and every Compare call reads them.
        /// </summary>
        public StockItemComparer(CompareBy compareBy, Type type) {
            _compareBy = compareBy;
            _type = type;
        }

        #region IComparer<StockItem> Members

        /// <summary>
        /// A null field is compared as an empty string, so it sorts before any non-empty value in
        /// ascending order. The part-number case uses PartNumberSort, which never returns null.
        /// Desc negates the string comparison, so for example -1 becomes 1.
        /// </summary>
        public int Compare(StockItem x, StockItem y) {
            int result = 0;
            string xCompare = "";
            string yCompare = "";
            switch (_compareBy) {
                case CompareBy.PartNumber:
                    if( x.PartNumberSort != null ) {
                        xCompare = x.PartNumberSort;
                    }

                    if( y.PartNumberSort != null ) {
                        yCompare = y.PartNumberSort;
                    }

                    break;

                case CompareBy.Size:
                    if( x.Size != null ) {
                        xCompare = x.Size;
                    }

                    if( y.Size != null ) {
                        yCompare = y.Size;
                    }
                    break;

                case CompareBy.Description:
                    if( x.Description != null ) {
                        xCompare = x.Description;
                    }

                    if( y.Description != null ) {
                        yCompare = y.Description;
                    }

                    break;

                case CompareBy.Vendor:
                    if( x.Vendor != null ) {
                        xCompare = x.Vendor;
                    }

                    if( y.Vendor != null ) {
                        yCompare = y.Vendor;
                    }
                    break;

            }

            result = xCompare.CompareTo(yCompare);
            if (_type == Type.Desc) {
                result = -result;
            }
            return result;
        }

        #endregion
    }
}
