/*
 * Review page that lists each chosen image with its description and shows who the photos will be
 * tagged with.
 */
using System;
using System.Windows;
using System.Collections.Generic;
using System.Linq;

namespace ShareModule.Facebook
{
    public partial class FBWizard_ReviewPage : FBWizardPage
    {
		#region Construction

		public FBWizard_ReviewPage()
        {
            InitializeComponent();
        }

		public override bool OnNext()
		{
			return true;
		}

		#endregion

		#region Page Operations

		/// <summary>
		/// Images and descriptions pair by index, and an image past the end of imageDescriptions
		/// gets an empty description. Names join as "A, B, " and the last two characters are cut to
		/// give "A, B". With no profiles the text stays empty and the strNoOneToTag resource is
		/// shown.
		/// </summary>
		public void InitCardWithData(List<string> imageUris, List<string> imageDescriptions, List<FBProfile> uploadTo)
		{
			lstReviewPane.Items.Clear();

			for (int i = 0; i < imageUris.Count; i++)
			{
				string path = imageUris[i];
				string desc = "";
				if (i < imageDescriptions.Count) desc = imageDescriptions[i];
				lstReviewPane.Items.Add(new PageInfo(desc, path));
			}

			string txt = "";
			foreach (var item in uploadTo)
				txt += item.Name + ", ";
			if (txt.Length > 2)
				txt = txt.Substring(0, txt.Length - 2);
			else txt = ResDict.StrDict["strNoOneToTag"];

			txtUploadTargets.Text = txt;
		}

		#endregion
	}
}
