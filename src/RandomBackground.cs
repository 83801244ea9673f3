/*
 * Sets the camera background colour, either once at Start or every delay seconds. GetRandomColor
 * picks the source in flag order: random RGB, a colour derived from the clock, a fixed entry of
 * backgroundColors, or a random entry that CheckColor accepts. CheckColor rejects an entry when
 * any of its flags matches a tag with at least one object in the scene.
 */
using UnityEngine;

[System.Serializable]
public class CustomColor {

	public Color color;
	public bool gravityUp;
	public bool gravityDown;
	public bool laser;
	public bool portal;
	public bool key;
}

[System.Serializable]
public class RandomBackground : MonoBehaviour {

	public bool use;

	public bool randomColor;
	public bool colorByTime;
	public float delay;
	public bool onlyAtStart;
	/// <summary>
	/// Its colour is the one ColorChangeForStart avoids; this class only reads it.
	/// </summary>
	public Material lastColor;


	public bool useIndex;
	public int hardIndex;

	Color currentColor;

	public CustomColor[] backgroundColors;
	
	public RandomBackground (){
		use = true;
		delay = 2;
	}

	 
	public virtual void  Start (){
		if (!use) return;
		currentColor = camera.backgroundColor;
		// InvokeRepeating first calls ColorChange after delay seconds and then every delay
		// seconds, so with the default 2 the calls come at 2, 4, 6 seconds.
		if (onlyAtStart) ColorChangeForStart();
		else InvokeRepeating("ColorChange", delay, delay);
	}

	public virtual void  ColorChange (){
		var newColor = GetRandomColor();
		// Draws again while the colour is the one shown; after 100 draws it is taken, as when only
		// one colour can come.
		for (int draws = 1; newColor == camera.backgroundColor && draws < 100; draws++) newColor = GetRandomColor();
		camera.backgroundColor = newColor;
		currentColor = camera.backgroundColor;
	}
	
	public virtual void  ColorChangeForStart (){
		var newColor = GetRandomColor();
		// Avoids repeating the colour stored in lastColor from a previous stage, as far as 100 draws
		// can.
		if (lastColor) for (int draws = 1; newColor == lastColor.color && draws < 100; draws++) newColor = GetRandomColor();
		camera.backgroundColor = newColor;
		currentColor = camera.backgroundColor;
	}

	public virtual Color  GetRandomColor (){
		Color result;
		
		if (randomColor){
			// The int form of Random.Range excludes its upper bound, so each channel lies in 0 to
			// 254.
			var r = Random.Range(0,255);
			var g = Random.Range(0,255);
			var b = Random.Range(0,255);
			
			// Redraws while all three channels are 75 or below, which keeps very dark colours out;
			// for example, (40, 60, 70) is redrawn and (40, 60, 200) is kept.
			while (r <= 75 && g <= 75 && b <= 75){
				r = Random.Range(0,255);
				g = Random.Range(0,255);
				b = Random.Range(0,255);
			}
			result = new Color (r / 255.0f, g / 255.0f, b / 255.0f);
		}
		else if (colorByTime){
			var time = System.DateTime.Now;
			var hour = time.Hour;
			var min = time.Minute;
			var sec = time.Second;
			// Each channel multiplies its time fraction by its own value and divides by 255, so
			// values stay low; at 12:30:30, red is 12/24*12/255, about 0.024.
			result = new Color ((hour / 24.0f * hour / 255.0f), (min / 60.0f * min / 255.0f), (sec / 60.0f * sec / 255.0f));
		}
		else if (useIndex){
			// hardIndex must lie within backgroundColors.
			result = backgroundColors[hardIndex].color;	
		}
		else {
			
			var isOkay = false;
			var index = 0;
			// At least one entry must pass CheckColor, or this loop keeps drawing.
			while (!isOkay){
				// Drawing from 0 to Length*10-1 and dividing by 10 gives each entry equal weight;
				// with 3 entries the draw is 0 to 29, and 17 becomes 1.
				index = Random.Range(0,backgroundColors.Length * 10);
				index /= 10;
				isOkay = CheckColor(backgroundColors[index]);	
			}
			result = backgroundColors[index].color;
		}

		
		return result;
	}

	public virtual bool  CheckColor ( CustomColor col  ){
		bool result;
		// The first set flag whose tag is present in the scene rejects the colour, and each test
		// searches the scene.
		if (col.portal && GameObject.FindGameObjectsWithTag("Portal").Length > 0)
			result = false;
		else if (col.gravityDown && GameObject.FindGameObjectsWithTag("Gravity Down").Length > 0)
			result = false;
		else if (col.gravityUp && GameObject.FindGameObjectsWithTag("Gravity Up").Length > 0)
			result = false;
		else if (col.laser && GameObject.FindGameObjectsWithTag("Laser").Length > 0)
			result = false;
		else if (col.key && GameObject.FindGameObjectsWithTag("Key").Length > 0)
			result = false;
		else
			result = true;
		
		return result;
	}

}
