/*
 * Item shown in the review list, pairing a description with a bitmap loaded from a URI.
 */
using System;
using System.Windows.Media.Imaging;

namespace ShareModule.Facebook
{
	public class PageInfo
	{
		#region Private Members

		private string m_strDescription;
		private BitmapImage m_imageSource;

		#endregion

		#region Construction

		/// <summary>
		/// The URI string must be absolute. If it is not, the exception is swallowed and
		/// ImageSource stays null while Description is kept.
		/// </summary>
		public PageInfo(string description, string uri)
		{
			try
			{
				this.m_strDescription = description;
				this.m_imageSource = new BitmapImage(new Uri(uri)) ?? new BitmapImage();
			}
			catch (Exception ex)
			{
				ex.ToString();
			}
		}

		#endregion

		#region Properties

		public string Description
		{
			get { return this.m_strDescription; }
		}

		public BitmapImage ImageSource
		{
			get { return this.m_imageSource; }
		}

		#endregion
	}
}
