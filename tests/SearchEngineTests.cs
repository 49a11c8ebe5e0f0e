using System;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using Telranix.SearchEngine;
using Xunit;

namespace Tests
{
    public class SearchEngineTests
    {
        const string Directories = @"HKEY_LOCAL_MACHINE\SOFTWARE\Sample Publisher\Greeting Card Factory Deluxe\8.0\Directories";

        /// <summary>Lets a test drop the cached registry folders so they are read again.</summary>
        class CachedFolders : global::AEX3Category
        {
            CachedFolders() : base("") { }
            public static void Forget() { m_strTemplatePath = null; m_strLibraryPath = null; }
        }

        /// <summary>root\Birthday\Kids\flowers.lax, root\Birthday\trees.AEX, root\notes.txt</summary>
        static string Tree()
        {
            string root = Path.Combine(Path.GetTempPath(), "search-" + Guid.NewGuid().ToString("N"));
            string kids = Path.Combine(root, "Birthday", "Kids");
            Directory.CreateDirectory(kids);
            AexFile.Write(Path.Combine(kids, "flowers.lax"), false,
                AexFile.Img("Red Rose.png", "1"), AexFile.Img("Happy Tulip.png", "2"), AexFile.Img("Tulip Happy.png", "3"));
            AexFile.Write(Path.Combine(root, "Birthday", "trees.AEX"), true,
                AexFile.Img("Oak Tree.png", "4"), AexFile.Img("Happy Elm.png", "5"));
            File.WriteAllText(Path.Combine(root, "notes.txt"), "not an archive");
            return root;
        }

        static string[] Names(System.Collections.Generic.List<IItem> items)
        {
            return items.Select(i => i.DisplayName).ToArray();
        }

        [Fact]
        public void BuildsCategoryTrees()
        {
            string root = Tree();
            var global = new global::AEX3Category(root);
            Assert.Single(global.Subcategories);
            Category birthday = global.Subcategories[0];
            Assert.Equal("Birthday", birthday.TreeName);
            Assert.Equal(new[] { "Kids", "trees" }, birthday.Subcategories.Select(c => c.TreeName));
            Category trees = birthday.Subcategories[1];
            Assert.Equal(Path.Combine(root, "Birthday", "trees.AEX"), trees.ContentFolderPath);
            Assert.Equal(trees.ContentFolderPath, trees.DisplayName);

            var monet = new AEX3CategoryForMonet(root);
            Category flowers = monet.Subcategories[0].Subcategories[0].Subcategories[0];
            Assert.IsType<AEX3CategoryForMonet>(flowers);
            Assert.Equal("flowers", flowers.TreeName);
            Assert.IsType<Telranix.SearchEngine.AEX3Category>(new Telranix.SearchEngine.AEX3Category(root).Subcategories[0].Subcategories[1]);
        }

        [Fact]
        public void GeneratesSavesAndLoadsIndexesWithFolderTerms()
        {
            string root = Tree();
            Registry.SetValue(Directories + @"\DefaultLayoutFolder", "Predesigned", root);
            Registry.SetValue(Directories, "Graphics Collection Folder", "");
            CachedFolders.Forget();
            try
            {
                new global::AEX3Category(root).GenerateData();
            }
            finally
            {
                Registry.SetValue(Directories + @"\DefaultLayoutFolder", "Predesigned", "");
                CachedFolders.Forget();
            }
            Assert.True(File.Exists(Path.Combine(root, "Birthday", "Kids", "flowers_index.dat")));
            Assert.True(File.Exists(Path.Combine(root, "Birthday", "trees_index.dat")));

            // A fresh tree loads the saved indexes; the folder terms were indexed with each layout.
            Assert.Equal(new[] { "Happy Tulip", "Red Rose", "Tulip Happy" }, Names(new global::AEX3Category(root).GetItemsBySearch("kids")));
            Assert.Equal(new[] { "Red Rose" }, Names(new global::AEX3Category(root).GetItemsBySearch("birthday ROSE")));
        }

        [Fact]
        public void SearchesSubtrees()
        {
            string root = Tree();
            new Telranix.SearchEngine.AEX3Category(root).GenerateData();
            var tree = new AEX3CategoryForMonet(root);
            Assert.Equal(new[] { "Happy Elm", "Happy Tulip", "Oak Tree", "Red Rose", "Tulip Happy" }, Names(tree.GetItemsBySearch("")));
            Assert.Equal(new[] { "Happy Elm", "Happy Tulip", "Tulip Happy" }, Names(tree.GetItemsBySearch("happy")));
            Assert.Equal(new[] { "Happy Tulip", "Tulip Happy" }, Names(tree.GetItemsBySearch("tulip happy")));
            Assert.Equal(new[] { "Happy Tulip" }, Names(tree.GetItemsBySearch("\"happy tulip\"")));
            Assert.Empty(tree.GetItemsBySearch("daisy"));
            Assert.Empty(tree.GetItemsBySearch("\"tree oak\""));
            Assert.Equal(new[] { "Happy Tulip", "Red Rose", "Tulip Happy" }, Names(new global::AEX3Category(Path.Combine(root, "Birthday", "Kids", "flowers.lax")).GetItemsBySearch("")));
        }
    }
}
