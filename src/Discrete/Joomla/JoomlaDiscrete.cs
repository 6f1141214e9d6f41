using System;
using MireTix.Discrete.Base;
using MireTix.Importer.Base;
using MireTix.Discrete.Joomla.HtmlParser;
using MireTix.Discrete.Joomla.Importer;
using MireTix.Discrete.Joomla.MenuParser;
using MireTix.Main;
using MireTix.Parser;
using MireTix.Parser.Html;
using MireTix.Parser.Menu;
using MireTix.Results;
using ObriZo.ContentDetectionShared;
using MireTix.Discrete.General;

namespace MireTix.Discrete.Joomla
{
	sealed class JoomlaDiscrete : GeneralDiscrete
	{
		public JoomlaDiscrete(HtmlImportConfiguration importConfiguration)
			: base(importConfiguration)
		{
		}


		/// <summary>
		/// Overrides the <see cref="GeneralDiscrete.IsSuitableForHtml"/> method.
		/// </summary>
		/// <param name="htmlContent"></param>
		/// <returns></returns>
		public override bool IsSuitableForHtml(string htmlContent)
		{
			return CmsTypeDetector.Detect(htmlContent) == CmsType.Joomla;
		}


		/// <summary>
		/// Overrides the <see cref="GeneralDiscrete.CmsType"/> property.
		/// </summary>
		public override CmsType CmsType
		{
			get
			{
				return CmsType.Joomla;
			}
		}


		/// <summary>
		/// Overrides the <see cref="GeneralDiscrete.CreateImporter"/> method.
		/// </summary>
		/// <param name="page"></param>
		/// <returns></returns>
		public override PageImporterBase CreateImporter(ImportedPage page)
		{
			return new JoomlaPageImporter(page);
		}


		/// <summary>
		/// Overrides the <see cref="GeneralDiscrete.CreateMenuParser"/> method.
		/// </summary>
		/// <returns></returns>
		public override MenuParserBase CreateMenuParser()
		{
			return new JoomlaMenuParser(ImportConfiguration, this);
		}


		/// <summary>
		/// Overrides the <see cref="GeneralDiscrete.CreateHtmlParser"/> method.
		/// </summary>
		/// <returns></returns>
		public override HtmlParserBase CreateHtmlParser()
		{
			return new JoomlaHtmlParser();
		}


		/// <summary>
		/// Overrides the <see cref="GeneralDiscrete.WantFollowUri"/> method.
		/// </summary>
		/// <param name="absoluteUri"></param>
		/// <param name="linkType"></param>
		/// <returns></returns>
		public override bool WantFollowUri(Uri absoluteUri, UriType linkType)
		{
			return true;
		}
	}
}
