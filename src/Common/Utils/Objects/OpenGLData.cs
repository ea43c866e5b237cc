namespace Common.Utils.Objects
{
    /// <summary>
    /// The OpenGL details a system reports.
    /// </summary>
    public class OpenGLData
    {
    }
}
