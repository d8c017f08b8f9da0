<Form>
  <Label Name="stype" DataField="stype" />
  <DropDownEdit Name="accountType" />
  <DropDownEdit Name="IsGather" />
  <TextEdit Name="atype" />
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="OnRefresh" />
</Form>
