// Stand-in for the billing service behind InAppStore: no store is reached, and every purchase answers
// unpaid unless a test's own call makes it answer paid.
using UnityEngine;

public static class Billing
{
	static bool paid;

	public static void Initialize()
	{
		Debug.Log("Billing: store set up");
	}

	public static bool Purchase(string productId)
	{
		Debug.Log("Billing: " + productId + (paid ? " paid" : " not paid"));
		return paid;
	}

	public static void AnswerPaidInTest(bool answer)
	{
		paid = answer;
	}
}
