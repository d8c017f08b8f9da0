<Form>
  <HiddenField Name="catalogid" DataField="catalogid" />
  <HiddenField Name="C" DataField="C" />
  <Label Name="desktitle" />
  <Label Name="colname" />
  <XWGrid Name="grid" />
  <Button Name="comment" Text="doComment" />
  <Button Name="leaveal" Text="doLeaveal" />
  <Button Name="companyDeskTop" Text="doCompanyDeskTop" />
  <Button Name="newTitle" Text="doNewTitle" />
  <Button Name="replay" Text="doSearch" />
  <Button Name="rights" Text="doRights" />
</Form>
