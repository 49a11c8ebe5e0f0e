/*
 * Models a category node in a content tree: it is itself a ContentItem and keeps child content
 * items and child categories in two separate lists. Each list is created on first read, so callers
 * add to it directly and never get null.
 */
using System;
using System.Collections.Generic;

namespace ContentBroswer.Core
{
    public class CategoryItem : ContentItem
    {
        private List<ContentItem> _contentChildren;
        private List<CategoryItem> _categoryChildren;

        public CategoryItem()
        {
        }

        public List<ContentItem> ContentChildren
        {
            get
            {
                if (_contentChildren == null)
                {
                    _contentChildren = new List<ContentItem>();
                }
                return _contentChildren;
            }
        }

        public String Path { get; set; }

        public int Level { get; set; }

        public List<CategoryItem> CategoryChildren
        {
            get
            {
                if (_categoryChildren == null)
                {
                    _categoryChildren = new List<CategoryItem>();
                }
                return _categoryChildren;
            }
        }

        /// <summary>
        /// The base version returns null, not an empty list, so callers must handle null unless a
        /// subclass overrides this.
        /// </summary>
        public virtual List<ContentItem> GetSearchResult(string keyword)
        {
            return null;
        }
    }

}
