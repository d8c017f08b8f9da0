<Form>
  <HiddenField Name="id" />
  <HiddenField Name="F" />
  <HiddenField Name="pid" />
  <HiddenField Name="aid" />
  <Button Name="__button1" Text="【回复帖】" />
  <Button Name="__button2" Text="【修改帖子】" />
  <Button Name="__button3" Text="【删除】" />
  <VPanel Name="votepanel" />
  <Label Name="showvotetime" />
  <RadioButtonList Name="votelist" />
  <Button Name="btnVote" Text="【投票】" />
  <Button Name="btnShow" Text="【浏览】" />
</Form>
