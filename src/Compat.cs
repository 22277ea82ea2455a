/*
 * Small platform helpers shared by the cloud, Tally and update code: HTTP handlers, error text,
 * file replacement and hex digests.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Security.Cryptography;

namespace TallyConnector.Core;

public static class Compat
{
    /// <summary>
    /// A handler for one shared client. Only the cloud API's JSON is taken compressed; Tally's
    /// answers and release downloads are read byte for byte, as sent.
    /// </summary>
    public static HttpMessageHandler Handler(bool decompress) => new SocketsHttpHandler
    {
        AutomaticDecompression = decompress ? DecompressionMethods.All : DecompressionMethods.None,
    };

    /// <summary>The message of the innermost exception, which names the real cause.</summary>
    public static string InnermostMessage(Exception e)
    {
        while (e.InnerException != null) e = e.InnerException;
        return e.Message;
    }

    public static bool IsConnectionRefused(HttpRequestException e)
        => e.InnerException is SocketException { SocketErrorCode: SocketError.ConnectionRefused };

    /// <summary>Replaces <paramref name="to"/> with <paramref name="from"/>.</summary>
    public static void MoveOver(string from, string to) => File.Move(from, to, overwrite: true);

    public static string Hex(byte[] bytes) => Convert.ToHexStringLower(bytes);

    public static string Sha256Hex(Stream s) => Hex(SHA256.HashData(s));
}
