/*
 * Uploads the wizard's images to Facebook one at a time and records the result of each. Activating
 * the page resets the state, and StartUpload then looks up the signed-in user's id and queues one
 * UploadInfo per image. CheckIfNeedUpload takes the next item, and UploadCard starts a background
 * thread for it. UploadThread posts the file and marshals UploadComplete back to the UI thread,
 * which records an error or the photo link and calls CheckIfNeedUpload again. Once the queue is
 * empty, the page unsubscribes from FBClient.PostCompleted and runs ExecuteCallback.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Collections.Specialized;
using System.Threading;
using System.IO;
using System.Net;
using System.Windows.Threading;
using System.Dynamic;
using System.Web.Script.Serialization;
using Facebook;

namespace ShareModule.Facebook
{
	public partial class FBWizard_UploadPage : FBWizardPage
	{
		#region Backing Members

		private FBWizard_WizardData m_uploadData;
		private bool m_bIsError;
		private Queue<UploadInfo> m_uploadQueue;
		private StringCollection m_strError;
		private StringCollection m_strUploadLink;

		#endregion

		#region Private Methods

		/// <summary>
		/// Both progress-bar helpers act only when the queue is empty. Because UploadCard runs
		/// after its item is dequeued, the bar is shown for the last upload and hidden when that
		/// upload finishes.
		/// </summary>
		private void EnableProgressBar()
		{
			if (m_uploadQueue.Count == 0)
				this.progressBar.Visibility = Visibility.Visible;
		}
		private void DisableProgressBar()
		{
			if (m_uploadQueue.Count == 0)
				this.progressBar.Visibility = Visibility.Collapsed;
		}

		private void DisplayNotifications()
		{
		}

		/// <summary>
		/// Runs on the UI thread for every finished upload. An error sets IsErrorOccurred and keeps
		/// its message while later items still upload. On success the "link" value of the JSON
		/// reply is kept, and a reply without that key or of another shape is ignored.
		/// </summary>
		private void UploadComplete(object sender, global::Facebook.FacebookApiEventArgs args)
		{
			if (args.Error != null)
			{
				m_bIsError = true;

				Exception ex = args.Error;
				m_strError.Add(ex.Message);
			}
			else
			{
				// get the URI link to the uploaded photo
				try
				{
					IDictionary<string, object> oResult = (IDictionary<string, object>)args.GetResultData();
					if (oResult != null)
					{
						string link = (string)oResult["link"];
						if (!String.IsNullOrEmpty(link))
							m_strUploadLink.Add(link);
					}
				}
				catch (Exception ex)
				{
					ex.ToString();
				}
			}
			DisableProgressBar();

			CheckIfNeedUpload();
		}

		private void UploadCard(string path, string description, string destinationProfile, List<string> tags)
		{
			string fileName = Path.GetFileName(path);
			byte[] file = File.ReadAllBytes(path);

			dynamic parameters = new ExpandoObject();
			parameters.path = path;
			parameters.message = description;
			parameters.profile = destinationProfile;
			// Tag ids become a JSON array of objects, so ids "1" and "2" serialize to
			// [{"tag_uid":"1"},{"tag_uid":"2"}].
			parameters.tags = new JavaScriptSerializer().Serialize(tags.ConvertAll(id => new { tag_uid = id }));

			Thread oThread = new Thread(UploadThread);
			// A background thread does not keep the process alive if the app exits mid-upload.
			oThread.IsBackground = true;

			EnableProgressBar();
			oThread.Start(parameters);
		}

		private void UploadThread(dynamic param)
		{
			// do the operation here, do not show progress bar (or else it will be blocking and frozen
			FacebookApiEventArgs args;
			try
			{
				WebClient wc = new WebClient();
				// The photo goes to the destination profile's photos, tagged with the people to tag.
				// A null message is sent as empty, and the message is URI-escaped. The file at
				// param.path is posted as the request body.
				byte[] retData = wc.UploadFile(
					"https://graph.facebook.com/" + param.profile + "/photos?access_token=" + FBClient.AccessToken + "&message=" + System.Uri.EscapeDataString((string)param.message ?? "") + "&tags=" + System.Uri.EscapeDataString((string)param.tags),
					"POST",
					param.path);
				// The reply is decoded as ASCII and parsed with JavaScriptSerializer. Only a
				// WebException is turned into an error result here.
				string result = System.Text.Encoding.ASCII.GetString(retData);
				args = new FacebookApiEventArgs(null, new JavaScriptSerializer().DeserializeObject(result));
			}
			catch (WebException ex)
			{
				args = new FacebookApiEventArgs(ex, null);
			}
			// UploadComplete runs on the UI thread. The next item is dequeued only after this upload
			// ends, so uploads run one at a time.
			this.Dispatcher.BeginInvoke(new Action(() => UploadComplete(FBClient, args)));
		}

		private void CheckIfNeedUpload()
		{
			if (m_uploadQueue.Count > 0)
			{
				UploadInfo info = m_uploadQueue.Dequeue();
				UploadCard(info.Path, info.Description, info.TargetProfile, info.PeopleToTag);
			}
			else
			{
				FBClient.PostCompleted -= UploadComplete;
				DisplayNotifications();
				ExecuteCallback();
			}
		}

		/// <summary>
		/// FBClient.Get("me") runs on the calling thread, and its id becomes the target profile of
		/// every photo. Every image is tagged with the ids of all profiles in UploadTarget, and
		/// each item gets its own list.
		/// </summary>
		private void StartUpload()
		{
			// retrieve my current ID
			FBClient.PostCompleted += new EventHandler<FacebookApiEventArgs>(UploadComplete);
			JsonObject oJo = (JsonObject)FBClient.Get("me");
			string myId = (string)oJo["id"];


			for (int i = 0; i < m_uploadData.ListOfImagesToUpload.Count; ++i)
			{
				UploadInfo info;
				info.Path = m_uploadData.ListOfImagesToUpload[i];
				info.Description = m_uploadData.GetDescription(i);
				info.TargetProfile = myId;

				info.PeopleToTag = new List<string>();
				foreach (FBProfile profile in m_uploadData.UploadTarget)
					info.PeopleToTag.Add(profile.Id);
				m_uploadQueue.Enqueue(info);
			}
			CheckIfNeedUpload();
		}

		#endregion

		#region Construction

		public FBWizard_UploadPage()
		{
			InitializeComponent();

			m_uploadQueue = new Queue<UploadInfo>();
			m_strUploadLink = new StringCollection();
			m_strError = new StringCollection();
		}

		#endregion

		#region Public Accessors

		public FBWizard_WizardData UploadData
		{
			set { m_uploadData = value; }
		}

		public bool IsErrorOccurred
		{
			get { return m_bIsError; }
		}

		public StringCollection Error
		{
			get { return m_strError; }
		}

		/// <summary>
		/// Link of the first photo that uploaded with a link, or an empty string if none did.
		/// </summary>
		public string PageUrl
		{
			get
			{
                if (m_strUploadLink.Count >= 1)
				    return m_strUploadLink[0];
                else return "";
			}
		}
		#endregion

		#region Implementation

		public override void InitializeData()
		{
			IsFullScreenMode = false;
			IsForceLogout = false;
			IsRequireAutoAdvance = true;
			IsRequireCancel = false;
		}
		/// <summary>
		/// The queue, the error flag and both collections are reset so that a repeated activation
		/// starts clean. The access token is set before StartUpload, which queries FBClient.
		/// </summary>
		protected override void OnPageActivated()
		{
			EnableProgressBar();
			m_uploadQueue = new Queue<UploadInfo>();
			m_bIsError = false;
			m_strError.Clear();
			m_strUploadLink.Clear();

			SetAccessToken(m_uploadData.FBAccessToken);
			StartUpload();
		}

		public override bool OnNext()
		{
			return true;
		}
		#endregion

		#region Nested Structure

		struct UploadInfo
		{
			public string Path;
			public string Description;
			public string TargetProfile;
			public List<string> PeopleToTag;
		};

		#endregion
	}
}
