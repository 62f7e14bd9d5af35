/*
 * Checks the ranking call of EventServiceAsync from a Unity scene: Start fires two getRank
 * requests, and each callback asserts on the NearByRank it receives. The first request expects a
 * seeded data set around a score of 100 in event 1. The second expects a null result for event 2.
 * Both callbacks log once their assertions have run.
 */
using UnityEngine;

public class EventServiceGetRankTest : MonoBehaviour {
	void Start () {
		// The assertions below expect seeded server data in which every stat, the user id and the
		// name suffix of a user equal that user's event score.
		new EventServiceAsync().getRank(100, 1, this.GotRankResultSuccess);
		// This request's callback passes only when the result it receives is null.
		new EventServiceAsync().getRank(50, 2, this.GotRankResultFailed);
	}
	
	void Update () {
	
	}

	/// <summary>
	/// Checks the caller's own entry, then the 50 entries above it and the 50 below it. Each list
	/// must hold at least 50 items, or the indexing throws.
	/// </summary>
	public void GotRankResultSuccess(NearByRank near) {
		Assert.assertEquals("This rank's event id is not equal to the actual event id",1, near.userSelf.eventId);
		Assert.assertEquals("This rank's score is not equal to the actual score",100, near.userSelf.eventScore);
		Assert.assertEquals("This rank's maxDist is not equal to the actual maxDist",100, near.userSelf.user.stats.maxDist);
		Assert.assertEquals("This rank's maxScore is not equal to the actual maxScore",100, near.userSelf.user.stats.maxScore);
		Assert.assertEquals("This rank's maxLevel is not equal to the actual maxLevel",100, near.userSelf.user.stats.maxLevel);
		Assert.assertEquals("This rank's cardCount is not equal to the actual cardCount",100, near.userSelf.user.stats.cardCount);
		Assert.assertEquals("This rank's maxStar is not equal to the actual maxStar",100, near.userSelf.user.stats.maxStar);
		Assert.assertEquals("This rank's userId is not equal to the actual userId",100, near.userSelf.user.id);
		Assert.assertEquals("This rank's userNmae is not equal to the actual userName","A"+100, near.userSelf.user.name);
		
		// higherRanks is expected in ascending score order, starting one above the caller: index 0
		// has score 101 and index 49 has score 150. Every field mirrors that score, e.g. name
		// "A150".
		for(int i = 0; i < 50; i ++) {
			Assert.assertEquals("This rank's score is not equal to the actual score",1, near.higherRanks[i].eventId);
			Assert.assertEquals("This rank's score is not equal to the actual score",101 + i, near.higherRanks[i].eventScore);
			Assert.assertEquals("This rank's maxDist is not equal to the actual maxDist",101 + i, near.higherRanks[i].user.stats.maxDist);
			Assert.assertEquals("This rank's maxScore is not equal to the actual maxScore",101 + i, near.higherRanks[i].user.stats.maxScore);
			Assert.assertEquals("This rank's maxLevel is not equal to the actual maxLevel",101 + i, near.higherRanks[i].user.stats.maxLevel);
			Assert.assertEquals("This rank's cardCount is not equal to the actual cardCount",101 + i, near.higherRanks[i].user.stats.cardCount);
			Assert.assertEquals("This rank's maxStar is not equal to the actual maxStar",101 + i, near.higherRanks[i].user.stats.maxStar);
			Assert.assertEquals("This rank's userId is not equal to the actual userId",101 + i, near.higherRanks[i].user.id);
			Assert.assertEquals("This rank's userId is not equal to the actual userId","A" + (101 + i), near.higherRanks[i].user.name);
		}
		
		// lowerRanks runs downward from one below the caller: index 0 has score 99 and index 49
		// has score 50.
		for(int i = 0; i < 50; i ++) {			
			Assert.assertEquals("This rank's score is not equal to the actual score",1, near.lowerRanks[i].eventId);
			Assert.assertEquals("This rank's score is not equal to the actual score",99 - i, near.lowerRanks[i].eventScore);
			Assert.assertEquals("This rank's maxDist is not equal to the actual maxDist",99 - i, near.lowerRanks[i].user.stats.maxDist);
			Assert.assertEquals("This rank's maxScore is not equal to the actual maxScore",99 - i, near.lowerRanks[i].user.stats.maxScore);
			Assert.assertEquals("This rank's maxLevel is not equal to the actual maxLevel",99 - i, near.lowerRanks[i].user.stats.maxLevel);
			Assert.assertEquals("This rank's cardCount is not equal to the actual cardCount",99 - i, near.lowerRanks[i].user.stats.cardCount);
			Assert.assertEquals("This rank's maxStar is not equal to the actual maxStar",99 - i, near.lowerRanks[i].user.stats.maxStar);
			Assert.assertEquals("This rank's userId is not equal to the actual userId",99 - i, near.lowerRanks[i].user.id);
			Assert.assertEquals("This rank's userId is not equal to the actual userId","A" + (99 - i), near.lowerRanks[i].user.name);
		}
		
		Debug.Log("test complete");
	}
	
	public void GotRankResultFailed(NearByRank near) {
		Assert.assertNull("nearbyrank", near);
		Debug.Log("test complete");
	}
	
}
