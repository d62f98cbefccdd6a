using System;
using System.ServiceModel;

namespace BrivoRia.BusinessLayer.Services
{
    /// <summary>
    /// This is the base WCF contract. Delete takes an array of TKey ids.
    /// </summary>
    [ServiceContract]
    public interface IBaseService<T, TKey> 
    {
        [OperationContract]
        T GetById(TKey id);
        [OperationContract]
        void Update(T data);
        [OperationContract]
        void Delete(TKey[] ids);
        [OperationContract]
        TKey Add(T data);
    }
}
