/*
 * Protects secrets kept in the home folder (the sign-in in account.dat, connector keys in
 * links.json) with a key ring under home/keys, one protector per purpose.
 */
using System.IO;
using System.Security.Cryptography;
using Microsoft.AspNetCore.DataProtection;

namespace TallyConnector.Core;

public sealed class SecretBox(string home)
{
    readonly IDataProtectionProvider _provider = DataProtectionProvider.Create(new DirectoryInfo(Path.Combine(home, "keys")));

    public string Protect(string text, string purpose) => _provider.CreateProtector(purpose).Protect(text);

    /// <summary>Null when the blob cannot be read here, or was made for another purpose.</summary>
    public string? Unprotect(string blob, string purpose)
    {
        try { return _provider.CreateProtector(purpose).Unprotect(blob); }
        catch (CryptographicException) { return null; }
    }
}
