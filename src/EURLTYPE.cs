/// <summary>
/// Kinds of URL, each fixed to a value from 0 to 10, for login, registration, verification codes,
/// password recovery and game servers.
/// </summary>
public enum EURLTYPE
{
    E_URL_GUESTLOGINCENTER = 0,
    E_URL_AWAKEGAME = 1,
    E_URL_SDKLOGINCENTER = 2,
    E_URL_NORMALREGISTER = 3,
    E_RUL_PHONEREGISTER = 4,
    E_URL_NEWPHONEREGISTER = 5,
    E_URL_PHONEVARIFYCODE = 6,
    E_URL_NORMALLOGINCENTER = 7,
    E_URL_FINDPASSWARD = 8,
    E_URL_FINDPWDVARIFYCODE = 9,
    E_URL_GAMESERVER = 10,
}
