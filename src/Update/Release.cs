/*
 * Checks signed update manifests and orders version strings. Release.Verify turns the JSON object
 * into a Manifest, rejects a wrong app id or a malformed version, file name, hash or size, and
 * then rebuilds a canonical string from a fixed field list. It passes that string with the
 * built-in key to Ed25519.Verify. Ed25519 does curve arithmetic with BigInteger in extended
 * coordinates: decoding, addition, double-and-add multiplication and encoding. It accepts a
 * signature when the encodings of sB and R + hA are equal.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using TallyConnector.Core.Store;

namespace TallyConnector.Core.Update;

public static class Ed25519
{
    static readonly System.Numerics.BigInteger P = System.Numerics.BigInteger.Pow(2, 255) - 19;
    static readonly System.Numerics.BigInteger L = System.Numerics.BigInteger.Pow(2, 252) + System.Numerics.BigInteger.Parse("27742317777372353535851937790883648493");
    static readonly System.Numerics.BigInteger D = Mod(-121665 * Inv(121666));
    static readonly System.Numerics.BigInteger I = System.Numerics.BigInteger.ModPow(2, (P - 1) / 4, P);
    static readonly Point B = BasePoint();

    /// <summary>
    /// Extended coordinates: affine x = X/Z and y = Y/Z with T = XY/Z. Decode and BasePoint build
    /// points with Z = 1 and T = x·y.
    /// </summary>
    readonly struct Point
    {
        public readonly System.Numerics.BigInteger X, Y, Z, T;
        public Point(System.Numerics.BigInteger x, System.Numerics.BigInteger y, System.Numerics.BigInteger z, System.Numerics.BigInteger t)
        { X = x; Y = y; Z = z; T = t; }
    }

    /// <summary>
    /// C# % keeps the sign of the dividend, so a negative remainder is lifted: -3 becomes P - 3.
    /// </summary>
    static System.Numerics.BigInteger Mod(System.Numerics.BigInteger a) { var r = a % P; return r.Sign < 0 ? r + P : r; }
    /// <summary>
    /// Fermat inverse through the power P - 2, and Inv(0) yields 0.
    /// </summary>
    static System.Numerics.BigInteger Inv(System.Numerics.BigInteger a) { return System.Numerics.BigInteger.ModPow(Mod(a), P - 2, P); }

    /// <summary>
    /// One formula serves both addition and doubling, since Mul calls it with p twice. E to H are
    /// left unreduced because the final Mod calls reduce the products.
    /// </summary>
    static Point Add(Point p, Point q)
    {
        var A = Mod((p.Y - p.X) * (q.Y - q.X));
        var Bv = Mod((p.Y + p.X) * (q.Y + q.X));
        var C = Mod(p.T * 2 * D * q.T);
        var Dz = Mod(p.Z * 2 * q.Z);
        var E = Bv - A;
        var F = Dz - C;
        var G = Dz + C;
        var H = Bv + A;
        return new Point(Mod(E * F), Mod(G * H), Mod(F * G), Mod(E * H));
    }

    /// <summary>
    /// Right-to-left double-and-add from the identity (0,1,1,0). For s = 5 (binary 101) it adds p,
    /// skips 2p and adds 4p, giving 5p. For s = 0 it returns the identity.
    /// </summary>
    static Point Mul(System.Numerics.BigInteger s, Point p)
    {
        var q = new Point(0, 1, 1, 0);
        for (; s > 0; s >>= 1)
        {
            if (!s.IsEven) q = Add(q, p);
            p = Add(p, p);
        }
        return q;
    }

    /// <summary>
    /// Writes y as 32 little-endian bytes and puts x's parity in the top bit. Since y &lt; P &lt;
    /// 2^255, that bit is otherwise clear.
    /// </summary>
    static byte[] Encode(Point p)
    {
        var zinv = Inv(p.Z);
        var x = Mod(p.X * zinv);
        var y = Mod(p.Y * zinv);
        var outv = Le32(y);
        if (!x.IsEven) outv[31] |= 0x80;
        return outv;
    }

    static Point? Decode(byte[] s)
    {
        if (s.Length != 32) return null;
        int sign = (s[31] >> 7) & 1;
        var e = (byte[])s.Clone();
        // The sign bit is cleared before reading y, and a y of at least P is rejected so each
        // point has only one accepted encoding.
        e[31] &= 0x7F;
        var y = FromLe(e);
        if (y >= P) return null;
        var x = RecoverX(y, sign);
        if (x == null) return null;
        return new Point(x.Value, y, 1, Mod(x.Value * y));
    }

    static System.Numerics.BigInteger? RecoverX(System.Numerics.BigInteger y, int sign)
    {
        // xx = (y² - 1) / (d·y² + 1). When it is zero, x is 0, and a set sign bit would be a
        // second encoding of that point, so it is refused.
        var xx = Mod((y * y - 1) * Inv(D * y * y + 1));
        if (xx.IsZero)
        {
            if (sign != 1) return System.Numerics.BigInteger.Zero;
            return null;
        }
        // Candidate root xx^((P+3)/8). If neither it nor the I-adjusted value squares to xx, y is
        // not on the curve.
        var x = System.Numerics.BigInteger.ModPow(xx, (P + 3) / 8, P);
        if (Mod(x * x - xx) != 0) x = Mod(x * I);
        if (Mod(x * x - xx) != 0) return null;
        // Picks the root whose parity matches the sign bit.
        if ((x % 2) != sign) x = P - x;
        return x;
    }

    static Point BasePoint()
    {
        // The base point has y = 4/5 and the even x.
        var y = Mod(4 * Inv(5));
        var x = RecoverX(y, 0)!.Value;
        return new Point(x, y, 1, Mod(x * y));
    }

    static System.Numerics.BigInteger FromLe(byte[] le)
    {
        // The extra zero byte stops BigInteger's two's-complement reading from making a high top
        // bit negative: the single byte 0xFF alone reads as -1, but with the extra byte it reads
        // as 255.
        var b = new byte[le.Length + 1];
        Array.Copy(le, b, le.Length);
        return new System.Numerics.BigInteger(b);
    }

    static byte[] Le32(System.Numerics.BigInteger v)
    {
        var b = v.ToByteArray();
        var o = new byte[32];
        Array.Copy(b, o, Math.Min(32, b.Length));
        return o;
    }

    /// <summary>Accept raw 32 bytes or SubjectPublicKeyInfo DER.</summary>
    public static byte[] RawPublicKey(byte[] keyOrSpki)
    {
        if (keyOrSpki.Length == 32) return keyOrSpki;
        var prefix = new byte[] { 0x30, 0x2A, 0x30, 0x05, 0x06, 0x03, 0x2B, 0x65, 0x70, 0x03, 0x21, 0x00 };
        // The DER form must be exactly 44 bytes: the fixed 12-byte prefix followed by the 32 key
        // bytes. Anything else throws, which Verify turns into false.
        if (keyOrSpki.Length != 44 || !keyOrSpki.Take(12).SequenceEqual(prefix))
            throw new ArgumentException("not an Ed25519 public key");
        return keyOrSpki.Skip(12).ToArray();
    }

    /// <summary>Strict RFC 8032 verify. Rejects non-canonical s (s >= L) and non-canonical encodings of identity.</summary>
    public static bool Verify(byte[] publicKey, byte[] message, byte[] signature)
    {
        try
        {
            var pk = RawPublicKey(publicKey);
            if (signature.Length != 64) return false;
            var A = Decode(pk); if (A == null) return false;
            // A signature is the 32-byte encoding of R followed by s as 32 little-endian bytes.
            var Rb = signature.Take(32).ToArray();
            var R = Decode(Rb); if (R == null) return false;
            var s = FromLe(signature.Skip(32).ToArray());
            if (s >= L) return false;
            byte[] h;
            // h = SHA-512(R bytes ‖ public key ‖ message), read little-endian and reduced mod L.
            using (var sha = SHA512.Create()) h = sha.ComputeHash(Rb.Concat(pk).Concat(message).ToArray());
            var hh = FromLe(h) % L;
            var lhs = Mul(s, B);
            var rhs = Add(R.Value, Mul(hh, A.Value));
            // Comparing encodings rather than coordinates ignores differing Z values, so equal
            // bytes mean sB = R + hA.
            return Encode(lhs).SequenceEqual(Encode(rhs));
        }
        catch { return false; }
    }
}

public sealed record Manifest(string App, string Version, string File, string Sha256,
                              long Size, string? PublishedAt, string? Notes, string Signature);

public static class Release
{
    public const string UpdatePublicKey =
        "MCowBQYDK2VwAyEAbdInI+1qRf7i6uViKSye6r007TGTda1y/JVg987TYFk=";

    /// <summary>
    /// The signature is not in this list, so it signs the listed fields only, and any other fields
    /// in the manifest are ignored.
    /// </summary>
    static readonly string[] Fields = { "app", "version", "file", "sha256", "size", "publishedAt", "notes" };

    /// <summary>Canonical form: [field, value] pairs in a fixed field order, absent fields as null.</summary>
    public static string Canonical(JsonObject m)
    {
        var pairs = new JsonArray();
        foreach (string f in Fields)
            pairs.Add(new JsonArray(
                JsonValue.Create(f),
                m[f] is null ? null : JsonNode.Parse(m[f]!.ToJsonString())));
        return pairs.ToJsonString(LocalStore.JsonCompact);
    }

    public static Manifest? Parse(JsonObject m)
    {
        // Null when signature is absent or is an object or array. Other missing text fields become
        // "" or null rather than failing here.
        if (m is null || m["signature"] is not JsonValue) return null;
        return new Manifest(
            m["app"]?.ToString() ?? "", m["version"]?.ToString() ?? "",
            m["file"]?.ToString() ?? "", m["sha256"]?.ToString() ?? "",
            m["size"] is JsonValue szv && szv.TryGetValue<long>(out var sz) ? sz : 0, m["publishedAt"]?.ToString(),
            m["notes"]?.ToString(), m["signature"]!.ToString());
    }

    public static bool Verify(JsonObject m, string publicKeyB64 = UpdatePublicKey)
    {
        var mf = Parse(m);
        if (mf == null) return false;
        // Requires the exact AppId, a three-part numeric version such as 1.14.0 and a file name
        // such as TallyConnector-1.14.0.exe. A value such as v1.14 fails.
        if (mf.App != Meta.AppId
            || !Regex.IsMatch(mf.Version, @"^\d+\.\d+\.\d+$")
            || !Regex.IsMatch(mf.File, @"^TallyConnector-\d+\.\d+\.\d+\.exe$")) return false;
        // The hash must be exactly 64 lowercase hex characters, and the size must be positive.
        // Parse reads a size that is not a whole number, such as 1.5, as 0, so it fails here.
        if (!Regex.IsMatch(mf.Sha256, @"^[0-9a-f]{64}$") || mf.Size <= 0) return false;
        try
        {
            // Invalid base64 in the key or signature throws FormatException, which becomes false.
            byte[] d = Encoding.UTF8.GetBytes(Canonical(m));
            return Ed25519.Verify(Convert.FromBase64String(publicKeyB64),
                                  d,
                                  Convert.FromBase64String(mf.Signature));
        }
        catch { return false; }
    }

    /// <summary>
    /// Compares only the first three parts numerically, and a missing or non-numeric part counts as
    /// 0. So "1.13.2" against "1.9" gives 1 because 13 &gt; 9, and "1.2" equals "1.2.0".
    /// </summary>
    public static int CompareVersions(string a, string b)
    {
        var pa = a.Split('.'); var pb = b.Split('.');
        for (int i = 0; i < 3; i++)
        {
            int x = i < pa.Length && int.TryParse(pa[i], out var xi) ? xi : 0;
            int y = i < pb.Length && int.TryParse(pb[i], out var yi) ? yi : 0;
            if (x != y) return x < y ? -1 : 1;
        }
        return 0;
    }
}
