/// <summary>
/// Indices into a GUISkin's customStyles. The menu skin holds all of them, so no two share an
/// index; Button01 is the level skin's slot 0, which GameManagerzz leaves free.
/// </summary>
public enum Buttons {
	Button01 = 0,
	btn_Play, btn_Support, btn_More, btn_Music, btn_MusicOn, btn_Sound, btn_SoundOn,
	btn_Level1, btn_Back, btn_Yes, btn_No
}

public enum Panels {
	MenuPanel = 12,
	LevelPanel
}

public enum Font_Size {
	Normal = 14,
	Score
}
