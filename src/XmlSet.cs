//公共操作类
public class XmlSet{}
