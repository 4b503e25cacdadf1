/*
 * Serializable record keyed by an int heroID; every other field, including heroTips and
 * heroTipsID, is a string.
 */
using System;





[Serializable]
  public  class HeroLocationTemplateVO  {


    	public int heroID;
	    public string nameType;
	    public string heroLocationID;
	    public string coreSkillsID;
	    public string coreSkillsTipsID;
	    public string unlockLvID;
	    public string heroTips;
	    public string heroTipsID;

   }
