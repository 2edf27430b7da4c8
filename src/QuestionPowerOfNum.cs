/*
 * Builds an exponent question as a base, a power and the expected answer as a decimal string. The
 * parameterless constructor draws both at random, with a power range per base; the other takes the
 * base from the caller and the power from the weakest stored result for that base. Both compute
 * Result through IntPow.
 */
using UnityEngine;

public class QuestionPowerOfNum
{
    public readonly int Basement;
    public readonly int Power;
    public readonly string Result;

    public QuestionPowerOfNum()
    {
        // The seed comes from Time.time, so instances made within the same frame draw the same
        // base and power.
        string seedString = Time.time.ToString();
        System.Random randomGenerator = new System.Random(seedString.GetHashCode());  

        // Next's upper bound is exclusive, so this yields bases 2 to 10 and the case 1 branch is
        // never reached from here.
        Basement = randomGenerator.Next(2, 11);
        switch (Basement)
        {
            case 1:
                Power = randomGenerator.Next(1, 100);
                break;
            case 2:
                Power = randomGenerator.Next(1, 10);
                break;
            case 3:
                Power = randomGenerator.Next(1, 7);
                break;
            case 4:
                Power = randomGenerator.Next(1, 6);
                break;
            case 5:
                Power = randomGenerator.Next(1, 5);
                break;
            case 6:
                Power = randomGenerator.Next(1, 5);
                break;
            case 7:
                Power = randomGenerator.Next(1, 5);
                break;
            case 8:
                Power = randomGenerator.Next(1, 5);
                break;
            case 9:
                Power = randomGenerator.Next(1, 5);
                break;
            case 10:
                Power = randomGenerator.Next(1, 10);
                break;
            default:
                Power = randomGenerator.Next(1, 2);
                break;
        }

        Result = IntPow(Basement, Power).ToString();
    }

    public QuestionPowerOfNum(int basement)
    {
        Basement = basement;
        // Depends on PlayerPrefsController.Start having loaded its scores.
        Power = PlayerPrefsController.FindWorstResultByBasement(basement).Power;
        Result = IntPow(Basement, Power).ToString();
    }

    /// <summary>
    /// Multiplies the base by itself power minus 1 times: base 3 with power 4 goes 3, 9, 27, 81.
    /// The ranges used here top out at 10 to the 9th, which fits in an int.
    /// </summary>
    private int IntPow(int basement, int power)
    {
        if (power == 0)
        {
            return 1;
        }

        if (power == 1)
        {
            return basement;
        }

        int result = basement;
        for (int i = 1; i < power; i++)
        {
            result *= basement;
        }
        return result;
    }
}

/// <summary>
/// Mutable score record that PlayerPrefsController shares by reference between its dictionary and
/// its callers.
/// </summary>
public class QuestionResult
{
    public int Basement;
    public int Power;
    public int LearningValue;

    public QuestionResult(int basement, int power, int learningValue)
    {
        Basement = basement;
        Power = power;
        LearningValue = learningValue;
    }
}
