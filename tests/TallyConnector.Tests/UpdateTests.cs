// The update check against the cloud stand-in, with a release signed by a key the test makes.
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Crypto.Signers;
using Org.BouncyCastle.Security;
using TallyConnector.Core;
using TallyConnector.Core.Update;

namespace TallyConnector.Tests;

public class UpdateTests
{
    [Fact]
    public async Task CheckDownloadsASignedReleaseAndRefusesUnsignedOrTamperedOnes()
    {
        using var rig = new Rig(tallyUp: false, cloud: true);
        var e = rig.Engine();
        var gen = new Ed25519KeyPairGenerator();
        gen.Init(new Ed25519KeyGenerationParameters(new SecureRandom()));
        var keys = gen.GenerateKeyPair();
        var publicKey = Convert.ToBase64String(((Ed25519PublicKeyParameters)keys.Public).GetEncoded());
        // Each Updater downloads into its own folder under home. Without a key it uses the
        // constructor that takes none.
        Updater Fresh(string name, string? key = null) => key == null
            ? new Updater(e, Meta.Version, Path.Combine(rig.Home, name), false, null)
            : new Updater(e, Meta.Version, Path.Combine(rig.Home, name), false, null, key);

        Assert.Equal("up-to-date", (await Fresh("u0", publicKey).CheckAsync()).Status);

        var release = RandomNumberGenerator.GetBytes(200_000);
        var file = Path.Combine(rig.CloudData, "connector", "TallyConnector-9.9.9.exe");
        Directory.CreateDirectory(Path.GetDirectoryName(file)!);
        File.WriteAllBytes(file, release);
        // The manifest gives the release's lowercase hex SHA-256 and its size. The signature
        // covers Release.Canonical of the manifest before the signature field is added.
        var m = new JsonObject
        {
            ["app"] = Meta.AppId, ["version"] = "9.9.9", ["file"] = "TallyConnector-9.9.9.exe",
            ["sha256"] = Convert.ToHexStringLower(SHA256.HashData(release)), ["size"] = release.Length,
            ["publishedAt"] = "2026-12-01T00:00:00Z", ["notes"] = "Faster uploads.",
        };
        var signer = new Ed25519Signer();
        signer.Init(true, keys.Private);
        var canonical = Encoding.UTF8.GetBytes(Release.Canonical(m));
        signer.BlockUpdate(canonical, 0, canonical.Length);
        m["signature"] = Convert.ToBase64String(signer.GenerateSignature());
        File.WriteAllText(Path.Combine(rig.CloudData, "connector", "latest.json"), m.ToJsonString());

        // A manual check downloads the release, reports ready at 100 progress, and the saved file
        // matches the release byte for byte.
        var view = await Fresh("u1", publicKey).CheckAsync(manual: true);
        Assert.Equal(("ready", "9.9.9", 100), (view.Status, view.LatestVersion, view.Progress));
        Assert.Equal(release, File.ReadAllBytes(Path.Combine(rig.Home, "u1", "TallyConnector-9.9.9.exe")));

        // An Updater made without the test key cannot verify the signature, so it ignores the
        // release.
        view = await Fresh("u2").CheckAsync(manual: true);
        Assert.Equal(("error", "The update on the server is not signed by us — ignored."), (view.Status, view.Error));

        // Flipping one bit of the served file after signing breaks the hash match. The download is
        // then discarded, leaving no file in u3.
        release[100] ^= 1;
        File.WriteAllBytes(file, release);
        view = await Fresh("u3", publicKey).CheckAsync(manual: true);
        Assert.Equal(("error", "Download does not match the signed release — discarded."), (view.Status, view.Error));
        Assert.Empty(Directory.GetFiles(Path.Combine(rig.Home, "u3")));
    }
}
