using System.Collections.Specialized;

internal static unsafe partial class Module1
{
    /// <summary>
    /// Exports the pages of the share's document as images and hands them to the Facebook wizard.
    /// A null share (its allocation failed) shares nothing.
    /// </summary>
    internal static void ShowShareOnFacebook(ShareOnFacebook* share)
    {
        if (share == null)
            return;
        var images = new StringCollection();
        ExportPagesForSharing(*(CDrawPlusDoc**)share, images);
        ShareModule.Facebook.FacebookWizard.StartWizard(images);
    }
}
