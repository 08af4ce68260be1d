/*
 * Lists the database states: undefined, local or remote offline, wrong GUID found, online states,
 * or not installed.
 */
namespace SolsaFen.Database
{
    public enum DbStates
    {
        DbUndefined = 0,
        DbLocalOffline = 1,
        DbRemoteOffline = 2,
        DbLocalFoundWrongGuid = 3,
        DbRemoteFoundWrongGuid = 4,
        DbLocalCreatedOnline = 5,
        DbLocalFoundOnline = 6,
        DbRemoteFoundOnline = 7,
        NotInstalled = 8
    }
}
