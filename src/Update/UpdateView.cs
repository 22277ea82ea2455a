namespace TallyConnector.Core.Update;

/// <summary>What the page shows about updating the app.</summary>
public sealed record UpdateView(
	string Current,
	bool Auto,
	bool CanApply,
	string Status,
	string? LatestVersion,
	string? LatestNotes,
	string? CheckedAt,
	string? Error,
	int Progress);
