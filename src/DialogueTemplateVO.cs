using System;
/// <summary>
/// One dialogue line. The choice fields hold script IDs for branches, and each has a matching text
/// key.
/// </summary>
[Serializable]
	public class DialogueTemplateVO
	{
		/// <summary>
		/// 主ID
		/// </summary>
		public int ID;
		
		
		
		/// <summary>
		/// 对话ID
		/// </summary>
		public int dialogueID;
		
		
		
		/// <summary>
		/// 说话人名字ID
		/// </summary>
		public string speakerNameID;
		
		
		
		/// <summary>
		/// 说话人头像ID
		/// </summary>
		public int speakerPhotoID;
		
		
		
		/// <summary>
		/// 说话内容ID
		/// </summary>
		public string textID;
		
		
		
		/// <summary>
		/// 脚本ID
		/// </summary>
		public int position;
		
		
		
		/// <summary>
		/// 选项一脚本ID
		/// </summary>
		public int choiceA;
		
		
		
		/// <summary>
		/// 选项一文字
		/// </summary>
		public string choiceATextID;
		
		
		
		/// <summary>
		/// 选项二脚本ID
		/// </summary>
		public int choiceB;
		
		
		
		/// <summary>
		/// 选项二文字
		/// </summary>
		public string choiceBTextID;
		
		
		
		/// <summary>
		/// 选项三脚本ID
		/// </summary>
		public int choiceC;
		
		
		
		/// <summary>
		/// 选项三文字
		/// </summary>
		public string choiceCTextID;
		

    }
