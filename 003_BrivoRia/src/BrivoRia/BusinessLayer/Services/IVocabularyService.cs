/*
 * Declares the contract for a disposable vocabulary service covering word lookup, adding and
 * removal, word variations and replacements, an exclusion list, formats, categories, export and a
 * split operation with a progress callback; callers own each implementation and should dispose it.
 */
using System.Collections.Generic;

using BrivoRia.Core.Entities;
using BrivoRia.Core.Entities.Data;
using BrivoRia.Core.Utils.Attributes;
using BrivoRia.BusinessLayer.Entities;
using BrivoRia.Storage.MsSqlStorage;
using BrivoRia.Storage.Entities;
using System;
using Format = BrivoRia.Core.Entities.Data.Format;

namespace BrivoRia.BusinessLayer.Services {
	public interface IVocabularyService : IDisposable {
		VocabularyWord GetById (System.Guid vocabularyWordId);
		System.Guid Add (VocabularyWord word);
		BusinessList<VocabularyWordListItem> GetAllWords (ListAttributes listAttributes, string categoryToSearch, bool isNoCategory, bool isAllCategories);
		List<string> GetAllExcludeWords ();
		VocabularyWord GetWord (string word);
		/// <summary>
		/// Omitting category passes the literal string "&lt;All&gt;".
		/// </summary>
		bool ExportVocabulary (string pathToExport, string category = "<All>");
		List<string> GetWordVariations (System.Guid wordId);
		List<VocabularyWordVariation> GetAllWordVariations ();
		/// <summary>
		/// formatId is nullable, so callers may pass null.
		/// </summary>
		Dictionary<string, List<string>> GetAllWordsWithVariations (Guid? formatId);
		List<Format> GetAllFormats ();
		Format GetFormatByName (string formatName);
		Format GetFormatById (System.Guid currentFormatId);
		Format GetDefaultFormat ();
		bool IsWordExists (string word);
		List<VocabularyWordItem> GetExistedWords (Guid projectId, List<string> words);
		/// <summary>
		/// useVariations defaults to true when omitted.
		/// </summary>
		void AddVocabularyWord (System.Guid propertyId, Guid? definitionId, List<string> vocabularyWords, List<string> variations, bool useVariations = true);
		/// <summary>
		/// The three ids are nullable, unlike the non-nullable wordId in UpdateReplacement.
		/// </summary>
		void UpdateWordVariations (System.Guid? propertyId, System.Guid? definitionId, System.Guid? wordId, string word, string replacement, string category, List<string> variations);
		void UpdateReplacement (System.Guid wordId, string replacement, string word, string category);
		void AddWordToExclude (string word);
		void RemoveExcludeWord (string word);
		void RemoveVWord (System.Guid vocabularyWordId);
		/// <summary>
		/// Takes an operation delegate, a progress callback and an int packageSize.
		/// </summary>
		void SplitVocabularyWords (CalculateAsync operation, DoProgressStep doProgressStep, int packageSize);

		List<VocabularyWordItem> GetVocabularyWords (System.Guid definitionId, System.Guid propertyId);

		List<VocabularyCategory> GetCategories ();

		int GetVocabularyWordCount ();

		List<string> GetSimilarWords (string sourceWord);

		List<string> CreateVariations (string vocabularyWord);
	}
}
