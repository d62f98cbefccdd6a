using System;
using System.Collections.Generic;
using BrivoRia.Entity;

namespace BrivoRia.Dictionaries.UndoRedo
{
    /// <summary>
    /// Структура для сохранения состояния операции добавления слов
    /// </summary>
    public struct AddedWordsItem
    {
        /// <summary>
        /// Инициализация операции
        /// </summary>
        /// <param name="propertyId">ИД свойства</param>
        /// <param name="definitionId">ИД определения</param>
        /// <param name="words">Добавленные слова</param>
        /// <param name="variationGenerationOptions">Опции генерации словоформ</param>
        public AddedWordsItem(Guid propertyId, Guid definitionId, List<string> words, WordVariationGenerationOptions variationGenerationOptions)
            : this()
        {
            PropertyId = propertyId;
            DefinitionId = definitionId;
            Words = words;
            VariationsGenerationOptions = variationGenerationOptions;
        }

        /// <summary>
        /// ИД свойства
        /// </summary>
        public Guid PropertyId { get; set; }

        /// <summary>
        /// ИД определения
        /// </summary>
        public Guid DefinitionId { get; set; }

        /// <summary>
        /// Добавленные слова
        /// </summary>
        public List<string> Words { get; set; }

        /// <summary>
        /// Опции генерации словоформ
        /// </summary>
        public WordVariationGenerationOptions VariationsGenerationOptions { get; set; }
    }

    /// <summary>
    /// Класс для управления историей добавления слов
    /// </summary>
    public sealed class AddedWordsManager
    {
        #region Fields

        /// <summary>
        /// Глубина истории
        /// </summary>
        public const int HistoryDepth = 10;

        /// <summary>
        /// Список действий
        /// </summary>
        private List<AddedWordsItem> _items;

        /// <summary>
        /// Текущее состояние
        /// </summary>
        private int _currentSterp;
        #endregion

        #region Ctor

        /// <summary>
        /// Конструктор
        /// </summary>
        public AddedWordsManager()
        {
            // An index of -1 means nothing can be undone; valid values run from -1 to _items.Count
            // - 1.
            _items = new List<AddedWordsItem>();
            _currentSterp = -1;
        }
        #endregion

        #region Свойства

        /// <summary>
        /// Текущее количество действия Undo
        /// </summary>
        public int UndoCount
        {
            get
            {
                // The step index is zero-based, so a step of 2 means three actions can be undone.
                return _currentSterp + 1;
            }
        }

        /// <summary>
        /// Текущее количество действия Redo
        /// </summary>
        public int RedoCount
        {
            get
            {
                // Entries after the current step are the ones that can be redone; with 5 items and
                // step 2 that is 5 - 2 - 1 = 2.
                return _items.Count - _currentSterp - 1;
            }
        }
        #endregion

        #region Методы

        /// <summary>
        /// Метод для добавления состояния к истории
        /// </summary>
        /// <param name="propertyId">ИД свойства</param>
        /// <param name="definitionId">ИД определения</param>
        /// <param name="words">Добавленные слова</param>
        /// <param name="variationGenerationOptions">Опции генерации словоформ</param>
        public void Add(Guid propertyId, Guid definitionId, List<string> words, WordVariationGenerationOptions variationGenerationOptions)
        {
            var item = new AddedWordsItem(propertyId, definitionId, words, variationGenerationOptions);

            // A new action after an undo drops every redoable entry, so redo never replays a
            // branch that no longer follows the current state.
            if (_currentSterp >= -1 &&
                _currentSterp < _items.Count - 1)
            {
                _items.RemoveRange(_currentSterp + 1, _items.Count - _currentSterp - 1);
            }

            _items.Add(item);
            _currentSterp++;

            // The oldest entry is dropped once the list exceeds HistoryDepth, so at most 10
            // actions are kept.
            if (_items.Count > HistoryDepth)
            {
                _items.RemoveAt(0);

                // After the front entry is removed, the step index is clamped so it still points
                // at the newest item; with 11 items trimmed to 10 it becomes 9.
                if (_currentSterp >= HistoryDepth)
                {
                    _currentSterp = HistoryDepth - 1;
                }
            }
        }

        /// <summary>
        /// Метод для восстановления предыдущего состояния
        /// </summary>
        public void Undo()
        {
            if (_currentSterp >= 0 &&
                _currentSterp < _items.Count &&
                UndoCount > 0)
            {
                // Undo reverses an add by removing the same words from the same property and
                // definition, then moves the step back by one.
                var item = _items[_currentSterp];
                DMController.RemoveWords(item.PropertyId, item.DefinitionId, item.Words);
                _currentSterp--;
            }
        }

        /// <summary>
        /// Метод для восстановления действия
        /// </summary>
        public void Redo()
        {
            if (_currentSterp >= -1 &&
                _currentSterp < _items.Count - 1 &&
                RedoCount > 0)
            {
                // The step is advanced before reading, because the redoable entry sits just after
                // the current one.
                _currentSterp++;
                var item = _items[_currentSterp];
                // Redo replays the add with the stored variation options, so the regenerated word
                // forms match the original add.
                DMController.AddNewWords(item.PropertyId, item.DefinitionId, item.Words, item.VariationsGenerationOptions);
            }
        }

        /// <summary>
        /// Метод для очистки списка
        /// </summary>
        public void Clear()
        {
            _currentSterp = -1;
            _items.Clear();
        }
        #endregion
    }
}
