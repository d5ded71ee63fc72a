namespace BrataRen.Framework.Factory
{
    /// <summary>
    /// Init, Destroy and IsInitialized each report their result as a bool.
    /// </summary>
    public interface IFactory
    {
        /// <summary>
        /// Init the specified i_singletonFactory.
        /// </summary>
        /// <param name="i_singletonFactory">If set to <c>true</c> is singleton factory.</param>
        bool Init(bool i_singletonFactory = false );

        /// <summary>
        /// Destroy factory.
        /// </summary>
        bool Destroy();

        /// <summary>
        /// Check this instance is initialized.
        /// </summary>
        /// <returns><c>true</c> if this instance is initialized; otherwise, <c>false</c>.</returns>
        bool IsInitialized();
    }
}
