namespace TorteLin.CustomControls
{
    /// <summary>
    /// Interface para ser implementada em cada plataforma com o objetivo de ter os métodos de versão e build tanto para android como para IOS
    /// </summary>
    public interface IAppVersionAndBuild
    {
        /// <summary>
        /// Each platform supplies its own value; the return type is a string, not a number.
        /// </summary>
        string GetVersionNumber();

        string GetBuildNumber();
    }
}
