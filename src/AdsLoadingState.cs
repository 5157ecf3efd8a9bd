/// <summary>
/// Where a provider's load of one ad type stands.
/// </summary>
public enum AdsLoadingState
{
    readyLoading,
    loading,
    loadingSuccess
}
