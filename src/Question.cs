/*
 * Holds a question's text, answer options, the index of the correct option and an id, all assigned
 * by the constructor.
 */
using UnityEngine;

public class Question : MonoBehaviour 
{
    public string QuestionText;
    public string[] Answers;
    public int CorrectAnswerNum;
    public int Id;

    public Question(int id, string questionText, string[] answers, int correctAnswerNum)
    {
        Id = id;
        QuestionText = questionText;
        Answers = answers;
        CorrectAnswerNum = correctAnswerNum;
    }
}
