<Form>
  <VPanel Name="bianliang" />
  <Button Name="dzqxl" Text="变量类运算符" />
  <Button Name="jxl" Text="变量类运算符" />
  <Button Name="cgsl" Text="变量类运算符" />
  <Button Name="cgbhl" Text="变量类运算符" />
  <Button Name="cgdhl" Text="变量类运算符" />
  <Button Name="xssl" Text="变量类运算符" />
  <Button Name="xsbhl" Text="变量类运算符" />
  <Button Name="xsdhl" Text="变量类运算符" />
  <Button Name="phdhl" Text="变量类运算符" />
  <Button Name="zdkcl" Text="变量类运算符" />
  <Button Name="xsthl" Text="变量类运算符" />
  <Button Name="kcyl" Text="变量类运算符" />
  <Button Name="phthsql" Text="变量类运算符" />
  <HPanel Name="yunsuanfu" />
  <Button Name="jia" Text="运算类运算符" />
  <Button Name="jian" Text="运算类运算符" />
  <Button Name="cheng" Text="运算类运算符" />
  <Button Name="chu" Text="运算类运算符" />
  <Button Name="zuokh" Text="运算类运算符" />
  <Button Name="youkh" Text="运算类运算符" />
  <NumberEdit Name="txtNumber" />
  <Button Name="btnSetIn" Text="运算类设置" />
  <MemoEdit Name="ExpressionContent" />
  <Button Name="btnDefault" Text="默认点击按钮" />
  <Button Name="btnOK" Text="保存表达式" />
  <Button Name="btnClear" Text="清除按钮" />
</Form>
