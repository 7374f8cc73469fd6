/*
 * Fills one question-and-answer entry by copying the two given strings into its labels.
 */
using UnityEngine;

public class UIFrequentlyAskedQuestion : MonoBehaviour
{
	public UILabel question;
	public UILabel answer;

	public void Set(string questionText, string answerText)
	{
		question.text = questionText;
		answer.text = answerText;
	}
}
