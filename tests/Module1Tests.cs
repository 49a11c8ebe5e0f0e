using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Runtime.InteropServices;
using Telranix.CalroriaLayoutXml;
using Xunit;

namespace Tests
{
    /// <summary>The main program's global functions, run through Module1 on managed objects and raw buffers.</summary>
    public unsafe class Module1Tests
    {
        [Fact]
        public void CategoryManagerFindsCategoriesThroughItsHandle()
        {
            string root = Path.Combine(Path.GetTempPath(), "module1-" + Guid.NewGuid().ToString("N"));
            string kids = Path.Combine(root, "Birthday", "Kids");
            Directory.CreateDirectory(kids);
            AexFile.Write(Path.Combine(kids, "flowers.lax"), false, AexFile.Img("Red Rose.png", "1"));
            var tree = new global::AEX3Category(root);
            IntPtr manager = Marshal.AllocHGlobal(16);
            try
            {
                ly* holder = (ly*)((byte*)manager + 4);
                global::Module1.AllocGCHandle(holder);
                global::Module1.SetGCHandleTarget(holder, tree);
                var m = (CCategoryManager*)manager;
                Assert.Same(tree, global::Module1.FindCategoryByName(m, ""));
                var found = global::Module1.FindCategoryByName(m, kids.ToUpperInvariant());
                Assert.Equal("Kids", found.TreeName);
                Assert.Null(global::Module1.FindCategoryByName(m, Path.Combine(root, "Wedding")));
                global::Module1.FreeGCHandle(holder);
            }
            finally { Marshal.FreeHGlobal(manager); }
        }

        [Fact]
        public void LayoutsAreCollectedFromNestedCategoriesAndHeldByHandles()
        {
            var inner = new CalroriaLayout { Name = "Inner", DoubleSided = "true" };
            var outer = new Telranix.CalroriaLayoutXml.Category("Cards")
            {
                CalroriaLayouts = new[] { new CalroriaLayout { Name = "Outer" } },
                Categories = new[] { new Telranix.CalroriaLayoutXml.Category("Folded") { CalroriaLayouts = new[] { inner } } }
            };
            var found = new List<CalroriaLayout>();
            global::Module1.CollectLayouts(null, outer, found);
            Assert.Equal(new[] { "Outer", "Inner" }, found.ConvertAll(l => l.Name));

            int* file = stackalloc int[1];
            var layouts = new LayoutFile { Categories = new[] { outer } };
            global::Module1.LayoutFileHandleInit((LayoutFileHandle*)file);
            global::Module1.LayoutFileHandleAssign((LayoutFileHandle*)file, layouts);
            Assert.Same(layouts, global::Module1.LayoutFileHandleGet((LayoutFileHandle*)file));
            global::Module1.LayoutFileHandleFree((LayoutFileHandle*)file);

            int* source = stackalloc int[2];
            int* copy = stackalloc int[2];
            global::Module1.GcHandleRefInit((GcHandleRef*)source);
            global::Module1.GcHandleRefInit((GcHandleRef*)copy);
            global::Module1.GcHandleRefAssign((GcHandleRef*)source, inner);
            source[1] = 7;
            global::Module1.AssignCalroriaLayout((CCalroriaLayout*)copy, (CCalroriaLayout*)source);
            CalroriaLayout held = global::Module1.ResolveLayoutFromHandle((GcHandleRef*)copy);
            Assert.NotSame(inner, held);
            Assert.True(held.IsDoubleSided);
            Assert.Equal(7, copy[1]);
            global::Module1.GcHandleRefFree((GcHandleRef*)source);
            global::Module1.GcHandleRefFree((GcHandleRef*)copy);
        }

        [Fact]
        public void MailMergeKeepsItsTableUntilTheTypeChanges()
        {
            int* merge = stackalloc int[10];
            var table = new DataTable();
            table.Columns.Add("Name");
            table.Rows.Add("Ann");
            table.Rows.Add("Bob");
            var handle = (DataTableHandle*)(merge + 8);
            global::Module1.AllocDataTableHandle(handle);
            Assert.Equal(0, global::Module1.GetMailMergeRowCount((CMailMerge*)merge));
            global::Module1.SetDataTableHandleTarget(handle, table);
            global::Module1.SetMailMergeType((CMailMerge*)merge, (CMailMerge.Type)0);
            Assert.Equal(2, global::Module1.GetMailMergeRowCount((CMailMerge*)merge));
            global::Module1.SetMailMergeType((CMailMerge*)merge, (CMailMerge.Type)1);
            Assert.Null(global::Module1.GetMailMergeDataTable((CMailMerge*)merge));
            Assert.Equal(0, global::Module1.GetMailMergeRowCount((CMailMerge*)merge));
            global::Module1.FreeDataTableHandle(handle);
        }

        [Fact]
        public void ColoursAreTintedAndReordered()
        {
            Assert.Equal(228u, global::Module1.TintColour(200, 50) & 0xFF);
            Assert.Equal(0u, global::Module1.TintColour(0x00C08040, -100));
            Assert.Equal(0xFFFFFFu, global::Module1.TintColour(0x00C08040, 100));
            Assert.Equal(0x00C08040u, global::Module1.TintColour(0x00C08040, 0));
            Assert.Equal(0x00332211u, global::Module1.ReverseColour(0xFF112233));
        }

        [Fact]
        public void TransformsComposeAndRoundHalfAwayFromZero()
        {
            float* shift = stackalloc float[] { 1, 0, 0, 1, 0.25f, -0.25f };
            float* scale = stackalloc float[] { 2, 0, 0, 2, 0, 0 };
            float* both = stackalloc float[6];
            global::Module1.LXFormMul((TagLXForm*)both, (TagLXForm*)shift, (TagLXForm*)scale);
            int* point = stackalloc int[] { 1, -1 };
            global::Module1.ApplyXFormP((TagLXForm*)both, (TagPoint*)point);
            Assert.Equal(new[] { 3, -3 }, new[] { point[0], point[1] });

            // A quarter turn with scale 2 after the shift: (1.25, -1.25) goes to (2.5, 2.5).
            float* turn = stackalloc float[] { 0, 2, -2, 0, 0, 0 };
            global::Module1.LXFormMul((TagLXForm*)both, (TagLXForm*)shift, (TagLXForm*)turn);
            point[0] = 1; point[1] = -1;
            global::Module1.ApplyXFormP((TagLXForm*)both, (TagPoint*)point);
            Assert.Equal(new[] { 3, 3 }, new[] { point[0], point[1] });
        }

        [Fact]
        public void CurveResetsShadesAndPaperSizesUseTheirOwnFields()
        {
            int* curve = stackalloc int[18];
            curve[8] = 5; curve[16] = 5;
            global::Module1.ResetCurveData((CCurve*)curve);
            Assert.Equal(new[] { 0, 0 }, new[] { curve[8], curve[16] });

            int* fill = stackalloc int[8];
            fill[3] = 2;
            global::Module1.SetShade((WinDEFill*)fill, 0);
            Assert.True(global::Module1.IsZeroShade((WinDEFill*)fill));

            int* size = stackalloc int[2];
            global::Module1.GetPaperSize((CSize*)size, 22);
            Assert.Equal(new[] { 6840, 15840 }, new[] { size[0], size[1] });
            global::Module1.GetPaperSize((CSize*)size, 7);
            Assert.Equal(new[] { 10440, 15120 }, new[] { size[0], size[1] });
        }

        [Fact]
        public void DatesStepByMonthsAndRectanglesScale()
        {
            ushort* date = stackalloc ushort[8];
            date[0] = 2020; date[1] = 11;
            global::Module1.AddMonthsToDate(null, (_SYSTEMTIME*)date, 3);
            Assert.Equal(new[] { 2021, 2 }, new int[] { date[0], date[1] });
            global::Module1.AddMonthsToDate(null, (_SYSTEMTIME*)date, 10);
            Assert.Equal(new[] { 2021, 12 }, new int[] { date[0], date[1] });
            global::Module1.AddMonthsToDate(null, (_SYSTEMTIME*)date, 0);
            Assert.Equal(new[] { 2021, 12 }, new int[] { date[0], date[1] });

            int* rect = stackalloc int[] { 100, 50, 300, 250 };
            int* radial = stackalloc int[9];
            radial[6] = 500; radial[7] = 0; radial[8] = 1000;
            global::Module1.ScaleRadialToRect((WinDETransRadial*)radial, (CRect*)rect);
            Assert.Equal(new[] { 200, 50, 300 }, new[] { radial[6], radial[7], radial[8] });
            rect[2] = 301;
            Assert.Equal(200, global::Module1.GetCenterX((tagRECT*)rect));
        }
    }
}
