using System;

namespace IPPHONE4WINDOWS {
  /// <summary>
  /// Класс Worker представляет собой Worker поток для выполнения различных API-запросов в отделньном потоке. 
  /// API-запросы выполняются все последовательно, один за другим. Поток создается каждый раз при запросе к API.
  /// </summary>
  /// <remarks> При запросах на получение истории звонка/смс и непосредственном разговоре создается два потока. </remarks>
  public class Worker {

    /// <summary>
    /// Вызывается для выполнения API-запроса в отдельном потоке. 
    /// </summary>
    /// <param name="data">Объект, указывающий на текущее задание</param>
    /// <remarks>
    /// Создается новый объект из класса соответствующего реализуемому заданию, тот в свою очередь 
    /// подготавливает, посылает запрос к API интерфейсу сервиса и обрабатывает результат сообщения, 
    /// отдавая его обратно в основной поток через обработчик ошибки и задания.
    /// <seealso cref="SolmelinAPIRequestTask"/>
    /// </remarks>
    static public void DoWork(Object data) {
      // data must be a SolmelinAPIRequestTask; anything else gives null and DoTask throws
      // NullReferenceException on this thread.
      SolmelinAPIRequestTask task = data as SolmelinAPIRequestTask;
      task.DoTask();
    }
  }
}
