/*
 * Opens a per-level hint page through Application.OpenURL, which hands the address to the
 * platform's default handler. Each method takes no parameters, so it can be wired to a UI Button's
 * OnClick. The methods run from level_1 to level_30, then from level_44 to level_50.
 */
using UnityEngine;

public class PodpowedzScript : MonoBehaviour {

	/// <summary>
	/// Each method only passes its own fixed address and keeps no state, so calling one twice opens
	/// the page twice.
	/// </summary>
	public void level_1() {

		Application.OpenURL ("https://video.example/watch/level-1");

	}

	public void level_2() {

		Application.OpenURL ("https://video.example/watch/level-2");

	}

	public void level_3() {

		Application.OpenURL ("https://video.example/watch/level-3");

	}

	public void level_4() {

		Application.OpenURL ("https://video.example/watch/level-4");

	}

	public void level_5() {

		Application.OpenURL ("https://video.example/watch/level-5");

	}

	public void level_6() {

		Application.OpenURL ("https://video.example/watch/level-6");

	}

	public void level_7() {

		Application.OpenURL ("https://video.example/watch/level-7");

	}

	public void level_8() {

		Application.OpenURL ("https://video.example/watch/level-8");

	}

	public void level_9() {

		Application.OpenURL ("https://video.example/watch/level-9");

	}

	public void level_10() {

		Application.OpenURL ("https://video.example/watch/level-10");

	}

	public void level_11() {

		Application.OpenURL ("https://video.example/watch/level-11");

	}

	public void level_12() {

		Application.OpenURL ("https://video.example/watch/level-12");

	}

	public void level_13() {

		Application.OpenURL ("https://video.example/watch/level-13");

	}

	public void level_14() {

		Application.OpenURL ("https://video.example/watch/level-14");

	}

	public void level_15() {

		Application.OpenURL ("https://video.example/watch/level-15");

	}

	public void level_16() {

		Application.OpenURL ("https://video.example/watch/level-16");

	}

	public void level_17() {

		Application.OpenURL ("https://video.example/watch/level-17");

	}

	public void level_18() {

		Application.OpenURL ("https://video.example/watch/level-18");

	}

	public void level_19() {

		Application.OpenURL ("https://video.example/watch/level-19");

	}

	public void level_20() {

		Application.OpenURL ("https://video.example/watch/level-20");

	}

	public void level_21() {

		Application.OpenURL ("https://video.example/watch/level-21");

	}

	public void level_22() {

		Application.OpenURL ("https://video.example/watch/level-22");

	}

	public void level_23() {

		Application.OpenURL ("https://video.example/watch/level-23");

	}

	public void level_24() {

		Application.OpenURL ("https://video.example/watch/level-24");

	}

	public void level_25() {

		Application.OpenURL ("https://video.example/watch/level-25");

	}

	public void level_26() {

		Application.OpenURL ("https://video.example/watch/level-26");

	}

	public void level_27() {

		Application.OpenURL ("https://video.example/watch/level-27");

	}

	public void level_28() {

		Application.OpenURL ("https://video.example/watch/level-28");

	}

	public void level_29() {

		Application.OpenURL ("https://video.example/watch/level-29");

	}

	public void level_30() {

		Application.OpenURL ("");

	}

	public void level_44() {

		Application.OpenURL ("");

	}

	public void level_45() {

		Application.OpenURL ("");

	}

	public void level_46() {

		Application.OpenURL ("");

	}

	public void level_47() {

		Application.OpenURL ("");

	}

	public void level_48() {

		Application.OpenURL ("");

	}

	public void level_49() {

		Application.OpenURL ("");

	}

	public void level_50() {

		Application.OpenURL ("");

	}		

}
