/*
 * Schedules Android reminders from the player's current stats through the
 * SimpleAndroidNotifications plugin. SetNotifications turns each stat into a delay in hours and
 * shifts delays that land at night. For each of three pairs it schedules only the sooner reminder,
 * so each call queues three notifications. ClearNotifs cancels all pending ones.
 */
using UnityEngine;
using Assets.SimpleAndroidNotifications;

public class NotificationPredictions : MonoBehaviour {

	public void SetNotifications () {
		// Each delay is stat × factor / 1000 hours; for example, higiene 500 gives 500 × 120 /
		// 1000 = 60 hours. Ties between a pair go to the else reminder, because the tests below
		// are strict.
		float timetohigiene = PlayerData.instance.higiene * 120f / 1000f;
		timetohigiene = MoveNotifToDaytime(timetohigiene);
		float timetosalud = PlayerData.instance.salud * 12000f / 1000f;
		timetosalud = MoveNotifToDaytime(timetosalud);
		float timetohunger = PlayerData.instance.hambre * 140f / 1000f;
		timetohunger = MoveNotifToDaytime(timetohunger);
		float timetogobierno = PlayerData.instance.gobierno * 1100f / 1000f;
		timetogobierno = MoveNotifToDaytime(timetogobierno);
		float timetoestres = PlayerData.instance.estres * 960f / 1000f;
		timetoestres = MoveNotifToDaytime(timetoestres);
		float timetosleep = 0f;
		float timetonotsleep = 0f;
		// Only one energy delay is computed and the other stays 0, which selects the branch below.
		// A computed delay is never 0, because MoveNotifToDaytime returns at least 1.
		if(PlayerData.instance.isSleeping){
			timetosleep = PlayerData.instance.energia * 40f / 1000f;
			timetosleep = MoveNotifToDaytime (timetosleep);
		}else{
			timetonotsleep = PlayerData.instance.energia * 240f / 1000f;
			timetonotsleep = MoveNotifToDaytime (timetonotsleep);
		}

		if (timetohigiene < timetosalud) {
			ProgramCustom (timetohigiene, "Puff", "Nejesito bañarme!");
		} else {
			ProgramCustom (timetosalud, "Ay dioj", "Creo que me jiento mal!");
		}
		if (timetohunger < timetogobierno) {
			ProgramCustom (timetohunger, "Gbrrru", "Mi Ejtómago suena!");
		} else {
			ProgramCustom (timetogobierno, "Aiuda!!", "El pueblo ejta enojado!");
		}
		if(timetosleep != 0f){
			if (timetoestres < timetosleep) {
				ProgramCustom (timetoestres, "Ejteee", "Ejtoy aburrido!");
			} else {
                ProgramCustom(timetosleep, "Alo?", "Ya ejtoy despiero!");
			}
		}
		if(timetonotsleep != 0f){
			if (timetoestres < timetonotsleep) {
				ProgramCustom (timetoestres, "Ejteee", "Ejtoy aburrido!");
			} else {
				ProgramCustom (timetonotsleep, "zZzzZ", "Tengo mucho sueño!");
			}
		}

    }

    /// <summary>
    /// Delays under one hour become a random 3 to 6 hours. If the delay then lands at 22:00 or
    /// later, or before 07:00, 12 hours are added, with one check only. For example, at 20:00 a
    /// 3-hour delay lands at 23:00, becomes 15 hours and fires at 11:00.
    /// </summary>
    private float MoveNotifToDaytime(float time){
        float hours = time;
        if (hours < 1)
        {
            hours = Random.Range(3f, 6f);
        }
        System.DateTime notifDate = System.DateTime.Now.AddHours(hours);
        if (notifDate.Hour > 21 || notifDate.Hour < 7)
        {
            hours += 12;
        }
        return hours;
    }
	public void ClearNotifs(){
		Assets.SimpleAndroidNotifications.NotificationManager.CancelAll ();
	}

	private void ProgramNot(System.TimeSpan time, string title, string desc){
		Assets.SimpleAndroidNotifications.NotificationManager.SendWithAppIcon	(time, title, desc, new Color (0f, 0.6f, 1f),
			NotificationIcon.Message);
	}

	/// <summary>
	/// The value is in hours, so the delay is the value times 3600 seconds. For example, 2.0 gives
	/// 7200 s. The random Id keeps the reminders from sharing one id.
	/// </summary>
	private void ProgramCustom(float hours, string title, string desc){
		var notificationParams = new NotificationParams
		{
			Id = Random.Range(0, int.MaxValue),
			Delay = System.TimeSpan.FromSeconds(hours * 3600),
			Title = title,
			Message =  desc,
			Ticker = "Ticker",
			Sound = true,
			Vibrate = false,
			Light = true,
			SmallIcon = NotificationIcon.Heart,
			SmallIconColor = new Color(0, 0.5f, 0),
			LargeIcon = "app_icon",
		};

		Assets.SimpleAndroidNotifications.NotificationManager.SendCustom(notificationParams);
	}
}
