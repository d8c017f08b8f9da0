<Form>
  <DateEdit Name="BeginDate" />
  <DateEdit Name="EndDate" />
  <XWSelectorEdit Name="Vtype" />
  <DropDownEdit Name="phid" />
  <XWSelectorEdit Name="Branch2" />
  <XWSelectorEdit Name="Ktype2" DataField="Ktype2" />
  <XWSelectorEdit Name="Branch" />
  <XWSelectorEdit Name="Ktype" DataField="Ktype" />
  <XWSelectorEdit Name="Ptype" />
  <TextEdit Name="Number" DataField="Number" />
  <XWSelectorEdit Name="Etype" />
  <XWSelectorEdit Name="InputNo" />
  <XWSelectorEdit Name="Acceptor" />
  <XWSelectorEdit Name="InputNo4" />
  <TextEdit Name="Summary" />
  <TextEdit Name="Comment" />
  <Button Name="__button1" Text="重新查询" />
  <XWGrid Name="grid" />
  <Button Name="btnAccept" />
  <Button Name="btnRed" />
  <Button Name="btnCopy" />
</Form>
