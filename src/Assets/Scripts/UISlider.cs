/*
 * Sizes a bar's background and fill RectTransforms from a maximum and a current value, then shows
 * both numbers as digit sprites. type picks the layout. Types 0 and 1 draw half-width bars, type 2
 * splits the fill over five segments of up to 128, and type 3 draws full width with no digits.
 */
using UnityEngine;
using UnityEngine.UI;

public class UISlider : MonoBehaviour
{
	public void UpdateSlider(int maxValue, int value)
	{
		switch (this.type)
		{
		case 0:
			// maxValue 45 gives Ceil(22.5) = 23, plus 11 of padding, for a width of 34.
			this.bg.sizeDelta = new Vector2(Mathf.Ceil(maxValue / 2f) + 11f, this.bg.sizeDelta.y);
			this.fill[0].sizeDelta = new Vector2(Mathf.Ceil(value / 2f), this.fill[0].sizeDelta.y);
			break;
		case 1:
			this.bg.sizeDelta = new Vector2(Mathf.Ceil(maxValue / 2f) + 7f, this.bg.sizeDelta.y);
			this.fill[0].sizeDelta = new Vector2(Mathf.Ceil(value / 2f), this.fill[0].sizeDelta.y);
			// The second fill is optional here and follows the first.
			if (this.fill[1] != null)
			{
				this.fill[1].sizeDelta = new Vector2(Mathf.Ceil(value / 2f), this.fill[1].sizeDelta.y);
			}
			break;
		case 2:
			this.bg.sizeDelta = new Vector2(Mathf.Clamp(Mathf.Ceil(maxValue / 2f), 0f, 128f) + 12f, this.bg.sizeDelta.y);
			// The background stops growing at 128 plus padding. Value 300 gives 150, so fill 0 is
			// 128, fill 1 is 22 and the rest are 0.
			this.fill[0].sizeDelta = new Vector2(Mathf.Clamp(Mathf.Ceil(value / 2f) - 0f, 0f, 128f), this.fill[0].sizeDelta.y);
			this.fill[1].sizeDelta = new Vector2(Mathf.Clamp(Mathf.Ceil(value / 2f) - 128f, 0f, 128f), this.fill[0].sizeDelta.y);
			this.fill[2].sizeDelta = new Vector2(Mathf.Clamp(Mathf.Ceil(value / 2f) - 256f, 0f, 128f), this.fill[0].sizeDelta.y);
			this.fill[3].sizeDelta = new Vector2(Mathf.Clamp(Mathf.Ceil(value / 2f) - 384f, 0f, 128f), this.fill[0].sizeDelta.y);
			this.fill[4].sizeDelta = new Vector2(Mathf.Clamp(Mathf.Ceil(value / 2f) - 512f, 0f, 128f), this.fill[0].sizeDelta.y);
			break;
		case 3:
			this.bg.sizeDelta = new Vector2(maxValue + 4, this.bg.sizeDelta.y);
			this.fill[0].sizeDelta = new Vector2(value, this.fill[0].sizeDelta.y);
			if (this.fill[1] != null)
			{
				this.fill[1].sizeDelta = new Vector2(value, this.fill[1].sizeDelta.y);
			}
			break;
		}
		if (this.type != 3)
		{
			this.UpdateFloat(0, value);
			this.UpdateFloat(1, maxValue);
		}
	}

	private void UpdateFloat(int group, int value)
	{
		if (value < 0)
		{
			return;
		}
		// Only three digits are shown: 1234 gives ones 4, tens 3 and hundreds 2, so 234 appears.
		// Negative values leave the digits as they were.
		int ones = value % 10;
		int tens = value % 100 / 10;
		int hundreds = value / 100 % 10;
		if (group == 0)
		{
			// Style0 is indexed by digit, so it needs entries 0 to 9. Group 0 uses images 0 to 2,
			// ones first.
			this.images[0].sprite = this.Style0[ones];
			this.images[1].sprite = this.Style0[tens];
			this.images[2].sprite = this.Style0[hundreds];
			// Leading zeros are hidden: 7 hides tens and hundreds, while 42 hides only hundreds.
			// The ones digit always shows.
			if (value < 10)
			{
				this.images[1].gameObject.SetActive(false);
				this.images[2].gameObject.SetActive(false);
				return;
			}
			if (value < 100)
			{
				this.images[1].gameObject.SetActive(true);
				this.images[2].gameObject.SetActive(false);
				return;
			}
			this.images[1].gameObject.SetActive(true);
			this.images[2].gameObject.SetActive(true);
			return;
		}
		else if (group == 1)
		{
			// Group 1 writes images 4 to 6 the same way; images[3] is not touched.
			this.images[4].sprite = this.Style0[ones];
			this.images[5].sprite = this.Style0[tens];
			this.images[6].sprite = this.Style0[hundreds];
			if (value < 10)
			{
				this.images[5].gameObject.SetActive(false);
				this.images[6].gameObject.SetActive(false);
				return;
			}
			if (value < 100)
			{
				this.images[5].gameObject.SetActive(true);
				this.images[6].gameObject.SetActive(false);
				return;
			}
			this.images[5].gameObject.SetActive(true);
			this.images[6].gameObject.SetActive(true);
		}
	}

	public void AnimBlink()
	{
		// The Animator must define Blink and Intro triggers.
		this.animator.SetTrigger("Blink");
	}

	public void AnimIntro()
	{
		this.animator.SetTrigger("Intro");
	}

	public RectTransform bg;

	public RectTransform[] fill;

	public int type;

	public Animator animator;

	public Image[] images;

	public Sprite[] Style0;
}
