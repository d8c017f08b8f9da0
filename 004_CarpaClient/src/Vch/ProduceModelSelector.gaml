<Form>
  <TextEdit Name="modelName" />
  <XWSelectorEdit Name="ptypeFullName" />
  <Button Name="btnQuery" Text="查询" />
  <XWGrid Name="grid" />
  <NumberEdit Name="modelNum" />
  <Button Name="btnUnite" Text="组装" />
  <Button Name="btnDisassembly" Text="拆卸" />
</Form>
