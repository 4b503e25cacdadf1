/*
 * Turns incoming club packets into typed messages and passes them on to ClubGCHandler.
 * CollectObservers uses Register to pair each numeric id with one of the handler methods below.
 * Each handler, given a MsgReader, builds the matching _Msg object and lets it read itself from
 * the reader. It then passes the object's feedback field to MUtils.ShowGCMessageError. Only when
 * that call returns false is the message forwarded to the ClubGCHandler static method of the same
 * name. The class keeps no state of its own, so no handler depends on another or on the order in
 * which packets arrive.
 */
using DungeonData_Fields;

public class ClubGCMessage : GCMessage
{
    public ClubGCMessage()
    {
    }

    /// <summary>
    /// Fills the id table for this class. A handler below is reached by id only through the
    /// Register line that names it, so a new club message needs both a handler with the MsgReader
    /// signature and a line here.
    /// </summary>
    override protected void CollectObservers()
    {
        // The first seven ids run from 20001 to 20007 with no gaps; 20008 has no entry.
        Register(20001, GC_Enter_Club);
        Register(20002, GC_Load_Club_Info);
        Register(20003, GC_Load_Club_Log_Info);
        Register(20004, GC_Update_Club_Info);
        Register(20005, GC_Update_Club_Notice_Info);
        Register(20006, GC_Update_My_Club_Info);
        Register(20007, GC_Update_Club_Log_Info);        
        // From 20009 on the ids rise by two, so the even ids between them (20010, 20012 and so on
        // up to 20070) are not registered in this table. Registering an id that is already listed
        // would put a second method under the same number, and which method then runs depends on
        // Register.
        Register(20009, GC_Out_Club);
        Register(20011, GC_Club_List_Info);
        Register(20013, GC_Show_Club_Info); 
        Register(20015, GC_Join_Club); 
        Register(20017, GC_ReFresh_Club_Name);
        Register(20019, GC_Create_Club);
        Register(20021, GC_Search_Club);
        Register(20023, GC_Get_Club_Member_Info);
        Register(20025, GC_Get_Apply_Info);
        Register(20027, GC_Modify_Club_Name);
        Register(20029, GC_Modify_Club_Notice);
        Register(20031, GC_Modify_Club_Affiche);
        Register(20033, GC_Modify_Club_Apply);        
        Register(20035, GC_Get_Contribute_State);
        Register(20037, GC_Get_Score_Reward);
        Register(20039, GC_Contribution);
        Register(20041, GC_Quit_Club);
        Register(20043, GC_Evict_Club);
        Register(20045, GC_Abdicate_Club);
        Register(20047, GC_Replace_Lead);
        Register(20049, GC_Accept_Apply);
        Register(20051, GC_Reject_Apply);
        Register(20053, GC_Show_Club_Rank);
        Register(20055, GC_Get_Club_Id);
        Register(20057, GC_Appoint_ViceLead);
        Register(20059, GC_Cancle_ViceLead);
        // This stretch keeps the same odd step up to 20071, the highest id in this table.
        Register(20061,GC_Dissolve_Club);
        Register(20063, GC_CLUBBOSS_DATA);
        Register(20065, GC_CLUBBOSS_DARE);
        Register(20067, GC_HURT_RANK_DATA);
        Register(20069, GC_CLUB_HURT_RANK_DATA);
        Register(20071, GC_BUY_DARE_NUM);
    }


    /// <summary>
    /// Every handler in this class follows this shape. Each call builds a new message object, so
    /// nothing read from one packet carries over into the next.
    /// </summary>
    public void GC_Enter_Club(MsgReader reader)
    {
        GC_Enter_Club_Msg msg = new GC_Enter_Club_Msg();
        // Read runs before the feedback check. That way the check sees the value taken from this
        // packet, not the default of a freshly built object.
        msg.Read(reader);
        // A true result stops the packet here, and ClubGCHandler never sees a message this check
        // rejects.
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            // The handler receives the message after it has been read in full; this method does
            // not touch the reader again after Read.
            ClubGCHandler.GC_Enter_Club(msg);
        }
    }

    /// <summary>
    /// Same sequence as GC_Enter_Club with its own message type. The method, its _Msg class and its
    /// ClubGCHandler target share one name stem, so renaming one of them means renaming all three.
    /// </summary>
    public void GC_Load_Club_Info(MsgReader reader)
    {        

        GC_Load_Club_Info_Msg msg = new GC_Load_Club_Info_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            ClubGCHandler.GC_Load_Club_Info(msg);
        }
    }

    public void GC_Load_Club_Log_Info(MsgReader reader)
    {

        GC_Load_Club_Log_Info_Msg msg = new GC_Load_Club_Log_Info_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            ClubGCHandler.GC_Load_Club_Log_Info(msg);
        }
    }

    public void GC_Update_Club_Info(MsgReader reader)
    {

        GC_Update_Club_Info_Msg msg = new GC_Update_Club_Info_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            ClubGCHandler.GC_Update_Club_Info(msg);
        }
    }

    public void GC_Update_Club_Notice_Info(MsgReader reader)
    {

        GC_Update_Club_Notice_Info_Msg msg = new GC_Update_Club_Notice_Info_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            ClubGCHandler.GC_Update_Club_Notice_Info(msg);
        }
    }

    public void GC_Update_My_Club_Info(MsgReader reader)
    {

        GC_Update_My_Club_Info_Msg msg = new GC_Update_My_Club_Info_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            ClubGCHandler.GC_Update_My_Club_Info(msg);
        }
    }

    public void GC_Update_Club_Log_Info(MsgReader reader)
    {

        GC_Update_Club_Log_Info_Msg msg = new GC_Update_Club_Log_Info_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            ClubGCHandler.GC_Update_Club_Log_Info(msg);
        }
    }

    public void GC_Out_Club(MsgReader reader)
    {

        GC_Out_Club_Msg msg = new GC_Out_Club_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            ClubGCHandler.GC_Out_Club(msg);
        }
    }

    public void GC_Club_List_Info(MsgReader reader)
    {

        GC_Club_List_Info_Msg msg = new GC_Club_List_Info_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            ClubGCHandler.GC_Club_List_Info(msg);
        }
    }
    /// <summary>
    /// Handlers from here on sit directly one after another without blank lines, but each is still
    /// a separate, independent method.
    /// </summary>
    public void GC_Show_Club_Info(MsgReader reader)
    {

        GC_Show_Club_Info_Msg msg = new GC_Show_Club_Info_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            ClubGCHandler.GC_Show_Club_Info(msg);
        }
    }
    public void GC_Join_Club(MsgReader reader)
    {

        GC_Join_Club_Msg msg = new GC_Join_Club_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            ClubGCHandler.GC_Join_Club(msg);
        }
    }
    public void GC_ReFresh_Club_Name(MsgReader reader)
    {

        GC_ReFresh_Club_Name_Msg msg = new GC_ReFresh_Club_Name_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            ClubGCHandler.GC_ReFresh_Club_Name(msg);
        }
    }
    public void GC_Create_Club(MsgReader reader)
    {

        GC_Create_Club_Msg msg = new GC_Create_Club_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            ClubGCHandler.GC_Create_Club(msg);
        }
    }
    public void GC_Search_Club(MsgReader reader)
    {

        GC_Search_Club_Msg msg = new GC_Search_Club_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            ClubGCHandler.GC_Search_Club(msg);
        }
    }
    public void GC_Get_Club_Member_Info(MsgReader reader)
    {

        GC_Get_Club_Member_Info_Msg msg = new GC_Get_Club_Member_Info_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            ClubGCHandler.GC_Get_Club_Member_Info(msg);
        }
    }
    public void GC_Get_Apply_Info(MsgReader reader)
    {
        GC_Get_Apply_Info_Msg msg = new GC_Get_Apply_Info_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            ClubGCHandler.GC_Get_Apply_Info(msg);
        }
    }
    /// <summary>
    /// Name, notice, affiche and apply edits (ids 20027 to 20033) each have their own message type
    /// and handler, even though the bodies differ only in those types.
    /// </summary>
    public void GC_Modify_Club_Name(MsgReader reader)
    {
        GC_Modify_Club_Name_Msg msg = new GC_Modify_Club_Name_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            ClubGCHandler.GC_Modify_Club_Name(msg);
        }
    }

    public void GC_Modify_Club_Notice(MsgReader reader)
    {
        GC_Modify_Club_Notice_Msg msg = new GC_Modify_Club_Notice_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            ClubGCHandler.GC_Modify_Club_Notice(msg);
        }
    }

    public void GC_Modify_Club_Affiche(MsgReader reader)
    {
        GC_Modify_Club_Affiche_Msg msg = new GC_Modify_Club_Affiche_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            ClubGCHandler.GC_Modify_Club_Affiche(msg);
        }
    }

    public void GC_Modify_Club_Apply(MsgReader reader)
    {
        GC_Modify_Club_Apply_Msg msg = new GC_Modify_Club_Apply_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            ClubGCHandler.GC_Modify_Club_Apply(msg);
        }
    }

    /// <summary>
    /// The contribution ids 20035 to 20039 go through the same check, so the score-reward and
    /// contribution handlers are guarded just like the membership ones.
    /// </summary>
    public void GC_Get_Contribute_State(MsgReader reader)
    {

        GC_Get_Contribute_State_Msg msg = new GC_Get_Contribute_State_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            ClubGCHandler.GC_Get_Contribute_State(msg);
        }
    }

    public void GC_Get_Score_Reward(MsgReader reader)
    {

        GC_Get_Score_Reward_Msg msg = new GC_Get_Score_Reward_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            ClubGCHandler.GC_Get_Score_Reward(msg);
        }
    }

    public void GC_Contribution(MsgReader reader)
    {
        GC_Contribution_Msg msg = new GC_Contribution_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            ClubGCHandler.GC_Contribution(msg);
        }
    }

    public void GC_Quit_Club(MsgReader reader)
    {
        GC_Quit_Club_Msg msg = new GC_Quit_Club_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            ClubGCHandler.GC_Quit_Club(msg);
        }
    }

    public void GC_Evict_Club(MsgReader reader)
    {
        GC_Evict_Club_Msg msg = new GC_Evict_Club_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            ClubGCHandler.GC_Evict_Club(msg);
        }
    }

    /// <summary>
    /// Leadership changes (abdicate, replace, appoint vice lead and cancel vice lead) each go to
    /// their own ClubGCHandler method, one per id.
    /// </summary>
    public void GC_Abdicate_Club(MsgReader reader)
    {
        GC_Abdicate_Club_Msg msg = new GC_Abdicate_Club_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            ClubGCHandler.GC_Abdicate_Club(msg);
        }
    }

    public void GC_Replace_Lead(MsgReader reader)
    {
        GC_Replace_Lead_Msg msg = new GC_Replace_Lead_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            ClubGCHandler.GC_Replace_Lead(msg);
        }
    }

    public void GC_Accept_Apply(MsgReader reader)
    {
        GC_Accept_Apply_Msg msg = new GC_Accept_Apply_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            ClubGCHandler.GC_Accept_Apply(msg);
        }
    }

    public void GC_Reject_Apply(MsgReader reader)
    {
        GC_Reject_Apply_Msg msg = new GC_Reject_Apply_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            ClubGCHandler.GC_Reject_Apply(msg);
        }
    }

    public void GC_Show_Club_Rank(MsgReader reader)
    {
        GC_Show_Club_Rank_Msg msg = new GC_Show_Club_Rank_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            ClubGCHandler.GC_Show_Club_Rank(msg);
        }
    }

    public void GC_Get_Club_Id(MsgReader reader)
    {
        GC_Get_Club_Id_Msg msg = new GC_Get_Club_Id_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            ClubGCHandler.GC_Get_Club_Id(msg);
        }
    }
    public void GC_Appoint_ViceLead(MsgReader reader)
    {
        GC_Appoint_ViceLead_Msg msg = new GC_Appoint_ViceLead_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            ClubGCHandler.GC_Appoint_ViceLead(msg);
        }
    }
    public void GC_Cancle_ViceLead(MsgReader reader)
    {
        GC_Cancle_ViceLead_Msg msg = new GC_Cancle_ViceLead_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            ClubGCHandler.GC_Cancle_ViceLead(msg);
        }
    }
    /// <summary>
    /// Dissolution follows the same path: when the check returns true, ClubGCHandler is not called.
    /// </summary>
    public void GC_Dissolve_Club(MsgReader reader)
    {
        GC_Dissolve_Club_Msg msg = new GC_Dissolve_Club_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            ClubGCHandler.GC_Dissolve_Club(msg);
        }
    }
    /// <summary>
    /// The boss-related ids 20063 to 20071 use upper-case names. The method, the message class and
    /// the ClubGCHandler call must all share that exact spelling.
    /// </summary>
    public void GC_CLUBBOSS_DATA(MsgReader reader)
    {
        GC_CLUBBOSS_DATA_Msg msg = new GC_CLUBBOSS_DATA_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            ClubGCHandler.GC_CLUBBOSS_DATA(msg);
        }
    }

    public void GC_CLUBBOSS_DARE(MsgReader reader)
    {
        GC_CLUBBOSS_DARE_Msg msg = new GC_CLUBBOSS_DARE_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            ClubGCHandler.GC_CLUBBOSS_DARE(msg);
        }
    }

    public void GC_HURT_RANK_DATA(MsgReader reader)
    {
        GC_HURT_RANK_DATA_Msg msg = new GC_HURT_RANK_DATA_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            ClubGCHandler.GC_HURT_RANK_DATA(msg);
        }
    }

    public void GC_CLUB_HURT_RANK_DATA(MsgReader reader)
    {
        GC_CLUB_HURT_RANK_DATA_Msg msg = new GC_CLUB_HURT_RANK_DATA_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            ClubGCHandler.GC_CLUB_HURT_RANK_DATA(msg);
        }
    }

    /// <summary>
    /// Like the other handlers, this method catches nothing. An exception thrown by Read or by the
    /// handler passes straight to whatever invoked it.
    /// </summary>
    public void GC_BUY_DARE_NUM(MsgReader reader)
    {
        GC_BUY_DARE_NUM_Msg msg = new GC_BUY_DARE_NUM_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            ClubGCHandler.GC_BUY_DARE_NUM(msg);
        }
    }





}
