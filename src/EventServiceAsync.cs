public class EventServiceAsync {
	public void getRank (int score, int eventId, OnGetRankResult callback) {
		throw new System.NotImplementedException();
	}

	public void getServerTime (OnGetServerTime callback) {
		throw new System.NotImplementedException();
	}

	public void getUserRank (int userId, int eventId, OnGetUserRank callback) {
		throw new System.NotImplementedException();
	}

	public void joinEvent (int userId, int eventId, OnJoinEvent callback) {
		throw new System.NotImplementedException();
	}

	public void updateScore (UpdateScoreParam param, OnUpdateScore callback) {
		throw new System.NotImplementedException();
	}
}
