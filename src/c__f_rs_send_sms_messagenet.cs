/*
 * Sends a text message by building a query string and passing it, with the endpoint address, to
 * f_rs_web_service as a GET request. Success is judged only by whether the returned text contains
 * a fixed confirmation phrase.
 */
using Sybase.PowerBuilder;

[PBGroupAttribute("f_rs_send_sms_messagenet", PBGroupType.Function, "c:\\devt\\elrilin\\belnenor\\velsavik.pbl")]
public class c__f_rs_send_sms_messagenet : PBFunction_Object
{
	[PBFunctionAttribute("f_rs_send_sms_messagenet", PBModifier.Public, PBFunctionType.Function)]
	public static PBBoolean f_rs_send_sms_messagenet(PBString phone_no, PBString message_txt, PBString reply_to)
	{
		PBString ls_url = new PBString();
		PBString ls_plist = new PBString();
		PBString ls_rtn = new PBString();
		PBBoolean lb_rtn = new PBBoolean();

		// A message longer than 160 characters keeps only its first 160; shorter text passes
		// unchanged.
		message_txt = PBSystemFunctions.Left( message_txt,new PBInt(160));

		ls_url = new PBString("https://www.messagenet.com.au/dotnet/lodge.asmx/LodgeSMSMessageWithReply");


		ls_plist = new PBString("?Username=YOUR_USERNAME&Pwd=YOUR_PASSWORD&PhoneNumber=") + phone_no + new PBString("&PhoneMessage=") + message_txt + new PBString("&ReplyType=EMAIL&ReplyPath=") + reply_to;


		ls_rtn = c__f_rs_web_service.f_rs_web_service(new PBString("GET"),ls_url,ls_plist,new PBString(""),new PBString("GIS"));

		// Pos returns 0 when the phrase is absent, so any other reply, including an empty one,
		// gives false.
		if (PBSystemFunctions.Pos(ls_rtn,new PBString("Message sent successfully")) > new PBInt(0) == true)
		{
			lb_rtn = true;
		}
		else
		{
			lb_rtn = false;
		}

		return lb_rtn;
	}

	public c__f_rs_send_sms_messagenet()
	{
	}

}
