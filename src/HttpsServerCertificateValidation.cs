using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using UnityEngine;

/// <summary>
/// Checks the certificates of the game's https requests: a certificate the system trusts passes,
/// any other is refused and logged. Main adds it at start.
/// </summary>
public class HttpsServerCertificateValidation : MonoBehaviour
{
    void Awake()
    {
        ServicePointManager.ServerCertificateValidationCallback = Validate;
    }

    void OnDestroy()
    {
        if (ServicePointManager.ServerCertificateValidationCallback == (RemoteCertificateValidationCallback)Validate)
        {
            ServicePointManager.ServerCertificateValidationCallback = null;
        }
    }

    public static bool Validate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
    {
        if (sslPolicyErrors == SslPolicyErrors.None)
        {
            return true;
        }
        Debug.LogError("https certificate refused: " + sslPolicyErrors + (certificate != null ? " " + certificate.Subject : string.Empty));
        return false;
    }
}
