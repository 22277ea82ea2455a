/*
 * Checks the update server on a timer or on demand, verifies the signed manifest, downloads the
 * release file while hashing it, and hands it to the apply callback once no sync is running.
 * CheckAsync drives the whole path: fetch and verify the manifest, compare versions, skip a
 * version recorded as failed, then call DownloadAsync and InstallAsync in turn. All status lives
 * in private fields that Set updates and View copies into a fresh UpdateView each time. Set also
 * tells the engine that something changed. The _busy flag makes a check that arrives during
 * another one return the current view instead of starting a second run.
 */
using System.Net;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text.Json.Nodes;
using TallyConnector.Core.Cloud;

namespace TallyConnector.Core.Update;

/// <summary>
/// Keeps the app itself up to date: asks the server what is current, downloads
/// it in the background, then asks nobody — it waits until the connector is not
/// sending, and replaces itself.
///
/// Only where it can apply an update does it replace itself; otherwise it
/// downloads the update and says so.
///
/// A bad release ends here: the version that has tried to install and not come
/// back is remembered, and is not tried again unless asked for.
/// </summary>
public sealed class Updater(Engine engine, string version, string dir, bool canApply, Func<string, Manifest, Task> apply, string publicKey = "MCowBQYDK2VwAyEAbdInI+1qRf7i6uViKSye6r007TGTda1y/JVg987TYFk=")
{
	/// <summary>
	/// The first check runs a minute after Start, then a separate timer checks every six hours; the
	/// two can only overlap through the _busy guard.
	/// </summary>
	private static readonly TimeSpan CheckEvery = TimeSpan.FromHours(6);
	private static readonly TimeSpan FirstCheck = TimeSpan.FromSeconds(60);

	// No overall deadline: the download can take many minutes, and a timeout would
	// cut it off. Each step is cancelled instead.
	private static readonly HttpClient Http = new(Compat.Handler(false)) { Timeout = Timeout.InfiniteTimeSpan };

	private readonly Engine _engine = engine;
	private readonly string _version = version;
	private readonly string _dir = dir;
	private readonly bool _canApply = canApply;
	private readonly string _key = publicKey;
	private readonly Func<string, Manifest, Task> _apply = apply;

	/// <summary>
	/// Assigned only by Start and disposed by Stop; calling Stop before Start finds both null and
	/// does nothing.
	/// </summary>
	private Timer? _first;
	private Timer? _every;
	/// <summary>
	/// True while CheckAsync runs; it is cleared in the finally block, so a failed check never
	/// blocks later ones.
	/// </summary>
	private bool _busy;
	private readonly object _gate = new();

	private Manifest? _latest;
	private string? _checkedAt;
	private string? _error;
	/// <summary>
	/// A whole percentage from 0 to 100, reset to 0 only when a new download starts.
	/// </summary>
	private int _progress;
	private string _status = "idle";

	/// <summary>
	/// Trims a trailing slash from the server first, so a server value ending in '/' still gives a
	/// single slash before "connector".
	/// </summary>
	private string Url(string p) => _engine.Cloud.Server.TrimEnd('/') + "/connector/" + p;

	/// <summary>
	/// Only an explicit false turns automatic updates off; a null setting counts as on.
	/// </summary>
	private bool Auto => _engine.Settings.AutoUpdate != false;

	/// <summary>
	/// Null arguments leave their field unchanged, so clearing the error needs clearError, because
	/// a null error alone means "leave it".
	/// </summary>
	private void Set(string? status = null, string? error = null, bool clearError = false, int? progress = null)
	{
		if (status != null) _status = status;
		if (error != null || clearError) _error = error;
		if (progress != null) _progress = progress.Value;
		_engine.Changed();
	}

	public UpdateView View() => new(
		_version,
		Auto,
		_canApply,
		_status,
		_latest?.Version,
		_latest?.Notes,
		_checkedAt,
		_error,
		_progress);

	public void Start()
	{
		// The timer callbacks discard the returned task; CheckAsync catches its own exceptions, so
		// none escapes from the timer.
		_first = new Timer(_ => _ = CheckAsync(), null, FirstCheck, Timeout.InfiniteTimeSpan);
		_every = new Timer(_ => _ = CheckAsync(), null, CheckEvery, CheckEvery);
	}

	public void Stop()
	{
		_first?.Dispose();
		_every?.Dispose();
	}

	/// <summary>Looks for a newer version, and installs it if it has to. Never throws.</summary>
	public async Task<UpdateView> CheckAsync(bool manual = false)
	{
		// A check already in progress answers with the current view rather than waiting for it.
		lock (_gate)
		{
			if (_busy) return View();
			_busy = true;
		}
		try
		{
			Set("checking", clearError: true);

			JsonObject? man;
			try
			{
				using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(20));
				using var res = await Http.GetAsync(Url("latest"), cts.Token);

				// A 404 means the server has no release, which is reported as up to date and drops
				// any manifest kept from before.
				if (res.StatusCode == HttpStatusCode.NotFound)
				{
					_latest = null;
					_checkedAt = DateTime.UtcNow.ToString("o");
					Set("up-to-date");
					return View();
				}

				if (!res.IsSuccessStatusCode)
					throw new IOException($"The update server answered {(int)res.StatusCode}");

				// The cast gives null for any JSON value that is not an object.
				man = JsonNode.Parse(await res.Content.ReadAsStringAsync()) as JsonObject;
			}
			catch (IOException) { throw; }
			catch (Exception e) { throw new IOException("Could not reach the update server (" + e.Message + ")"); }

			// Before anything that acts on it — even "ready".
			if (!Release.Verify(man, _key))
				throw new IOException("The update on the server is not signed by us — ignored.");

			// The manifest is parsed only after its signature has been checked.
			var m = Release.Parse(man);
			// Only a strictly newer server version counts as available; an equal or older one
			// reports up-to-date.
			var available = Release.CompareVersions(m.Version, _version) > 0;

			_latest = m;
			_checkedAt = DateTime.UtcNow.ToString("o");

			// A version that has already failed on this computer waits for a newer one.
			if (available && !manual && _engine.Settings.FailedUpdate == m.Version)
			{
				// A manual check skips this block, so a user can retry a version that failed
				// before.
				Set("error", $"Version {m.Version} did not start on this PC last time.");
				return View();
			}

			Set(available ? "available" : "up-to-date");

			// With auto-update off, a scheduled check stops at "available", while a manual check
			// still downloads and installs.
			if (!available || !(Auto || manual)) return View();

			var exe = await DownloadAsync(m);
			await InstallAsync(exe, m);
		}
		catch (Exception e)
		{
			// Every failure, including signature, download and install errors, ends here as an
			// error status plus a warning note.
			Set("error", e.Message);
			_engine.Note("warn", "Update: " + e.Message);
		}
		finally
		{
			_busy = false;
		}
		return View();
	}

	/// <summary>
	/// Streams the release into a .part file next to the final name and moves it into place only
	/// after both the byte count and the SHA-256 match the manifest.
	/// </summary>
	private async Task<string> DownloadAsync(Manifest m)
	{
		Directory.CreateDirectory(_dir);
		var final = Path.Combine(_dir, m.File);

		// The same file again: nothing to download.
		if (File.Exists(final) && Matches(final, m)) return final;

		Set("downloading", progress: 0);
		_engine.Note("info", $"Downloading version {m.Version}…");

		var part = final + ".part";

		try
		{
			using var cts = new CancellationTokenSource(TimeSpan.FromMinutes(15));
			// ResponseHeadersRead lets the body stream instead of being buffered whole, and the
			// fifteen-minute token covers the request and every read and write.
			using var res = await Http.GetAsync(Url("download/" + m.File), HttpCompletionOption.ResponseHeadersRead, cts.Token);

			if (!res.IsSuccessStatusCode)
				throw new IOException($"Download failed: the server answered {(int)res.StatusCode}");

			using var sha = SHA256.Create();
			using var from = await res.Content.ReadAsStreamAsync();
			using var to = File.Create(part);

			var buffer = new byte[81920];
			long got = 0;
			int read;

			while ((read = await from.ReadAsync(buffer, 0, buffer.Length, cts.Token)) > 0)
			{
				got += read;

				// More than it said it was: not what was approved.
				if (got > m.Size)
					throw new IOException("Download is larger than the release says — discarded.");

				sha.TransformBlock(buffer, 0, read, null, 0);
				await to.WriteAsync(buffer, 0, read, cts.Token);

				// Progress is computed in whole percent, so 40960 of 81920 bytes gives 50; Set
				// runs only when the value changes, which limits change notifications.
				var p = (int)(got * 100 / m.Size);
				if (p != _progress) Set(progress: p);
			}

			sha.TransformFinalBlock([], 0, 0);

			// A download that ends short fails the size test even though the stream closed
			// normally.
			if (got != m.Size || Compat.Hex(sha.Hash!) != m.Sha256)
				throw new IOException("Download does not match the signed release — discarded.");
		}
		catch
		{
			// Any failure, cancellation included, deletes the partial file before the exception is
			// rethrown.
			File.Delete(part);
			throw;
		}

		Compat.MoveOver(part, final);

		// The ones before it: removed.
		foreach (var e in Directory.GetFileSystemEntries(_dir))
		{
			// Every other file or folder in the update directory is removed, and delete failures
			// are ignored so a locked leftover cannot fail the update.
			if (Path.GetFileName(e) == m.File) continue;
			try { if (Directory.Exists(e)) Directory.Delete(e, true); else File.Delete(e); }
			catch { }
		}

		return final;
	}

	/// <summary>
	/// Returns false instead of throwing when the file is missing or unreadable, so callers treat
	/// that as a mismatch.
	/// </summary>
	public static bool Matches(string file, Manifest m)
	{
		try
		{
			using var fs = File.OpenRead(file);
			return fs.Length == m.Size && Compat.Sha256Hex(fs) == m.Sha256;
		}
		catch { return false; }
	}

	private async Task InstallAsync(string exe, Manifest m)
	{
		// Where replacing is not possible, the file stays downloaded and the status becomes
		// "ready".
		if (!_canApply || _apply == null)
		{
			Set("ready");
			_engine.Note("info", $"Version {m.Version} is downloaded. Only the installed Windows app replaces itself.");
			return;
		}

		// Polls every five seconds, so an install never starts while a sync is running.
		while (_engine.SyncRunning)
		{
			Set("waiting");
			await Task.Delay(5000);
		}

		// Look again just before replacing — nothing must have changed since.
		if (!Matches(exe, m))
		{
			// The file is hashed again because it sat on disk for the whole wait.
			File.Delete(exe);
			throw new IOException("The downloaded update changed on disk — discarded.");
		}

		Set("installing");
		_engine.Note("info", $"Installing version {m.Version} — restarting…");

		await _apply(exe, m);

		// Only reached if the new version did not take over.
		Set("error", $"Version {m.Version} did not start; kept {_version}.");
	}
}
