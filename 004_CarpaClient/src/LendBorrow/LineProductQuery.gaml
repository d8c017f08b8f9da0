<Form>
  <TextLabel Name="stype" DataField="stype" />
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="doShowDetail" />
  <Button Name="btnHidden" Text="隐藏数量为零的行" />
  <Button Name="btnShow" Text="显示数量为零的行" />
</Form>
