using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Xml.Serialization;
using OutlookMM.Data;
using OutlookMM.Log;
using DataManager = OutlookMM.Data.DataManager;

namespace OutlookMM.UserData.Templates
{
	/// <summary>
	/// Keeps the in-memory template list in step with the storage behind IDataManager.
	/// </summary>
	public class TemplateManager
	{
		#region Variables

		private TraceSource Logger;
		private IDataManager DataManager;

        #endregion

        #region Templates

        /// <summary>
        /// The list is public and bound directly by the management form. Editing it from outside
        /// skips storage.
        /// </summary>
        public List<Template> Templates;

		///<summary>
		///Класс для управления шаблонами
		///</summary>
		///<param name="datamanager">Ссылка на объект класса DataManager</param>
        public TemplateManager(IDataManager datamanager)
		{
			DataManager = datamanager;
			Logger = LogManager.GetLogger("TemplateManager");
		    Templates = DataManager.LoadUserTemplates();

            Logger.TraceEvent(TraceEventType.Resume, 0, "Initialization was successful");
		}

		///<summary>
		///Удаляет все шаблоны пользователя из списка
		///</summary>
		public void ClearAll()
		{
		    // Storage is cleared first. If that throws, the in-memory list stays unchanged.
		    DataManager.RemoveAllTemplates();
            Templates.Clear();
			Logger.TraceEvent(TraceEventType.Information, 1, "Remove all templates");
			
		}

		///<summary>
        ///Удаляет выбранный шаблон из списка шаблонов пользователя
		///</summary>
		///<param name="id">Guid выбранного шаблона</param>
		public void RemoveTemplate(Guid id)
		{
		    // Single throws when the ID is absent or duplicated, and it does so before storage is
		    // touched.
		    Templates.Remove(Templates.Single(t => t.ID == id));
            DataManager.RemoveTemplate(id);
			Logger.TraceEvent(TraceEventType.Information, 1, string.Format("RemoveTemplate({0})", id));
		}

        /// <summary>
        /// Добавит новый шаблон и вернет его ID.
        /// </summary>
        /// <param name="body">Новый шаблон</param>
        /// <returns>ID добавленного шаблона</returns>
        public Guid AddTemplate(string body)
		{
		    // A whitespace-only body stores nothing and returns Guid.Empty. A null body throws on
		    // Trim. Accepted bodies are stored untrimmed.
		    if (!string.IsNullOrEmpty(body.Trim()))
		    {
		        var newTemplate = new Template(body);
		        Templates.Add(newTemplate);
		        DataManager.AddTemplate(newTemplate);
                Logger.TraceEvent(TraceEventType.Information, 1,
                    string.Format("Add new template('{0}')", body));
                return newTemplate.ID;
		    }
            return Guid.Empty;
		}

        #endregion
	}
}
