namespace VELBELIO.Media.Controllers
{
    /// <summary>The Media module's privatize-media controller; the People module only tells its refreshes apart.</summary>
    public class PrivatizeMediaController
    {
    }

    /// <summary>The Media module's media viewer; the People module only tells its refreshes apart.</summary>
    public class MediaViewerDialogController
    {
    }
}
